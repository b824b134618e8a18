/*
 * Collects the rows of query 368016 into F368016_InfoList. Each call of Parser(IT2UnPacker) reads
 * the unpacker's current row into one F368016_Info, including a nested packet of allowed stock
 * codes, and appends it. The other overload appends an info that is already built. The list is
 * created empty in the constructor and is never cleared here, so a response reused for a second
 * query keeps the earlier rows.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    /// <summary>
    /// 标的池配置查询
    /// </summary>
    public class F368016_Response : IResponse
    {
        /// <summary>
        /// If the setter replaces this with null, both Parser overloads throw
        /// NullReferenceException.
        /// </summary>
        private ObservableCollection<F368016_Info> _F368016_InfoList;
        /// <summary>
        /// 功能号：368016
        /// 名称：标的池资产配置查询 [支持历史] [API]
        /// 描述：对标的池资产配置进行资产配置信息查询
        /// </summary>
        public F368016_Response()
        {
            F368016_InfoList = new ObservableCollection<F368016_Info>();
        }
        /// <summary>
        /// 标的池资产配置查询结构体
        /// </summary>
        public ObservableCollection<F368016_Info> F368016_InfoList
        {
            get
            {
                return this._F368016_InfoList;
            }
            set
            {
                this._F368016_InfoList = value;
            }
        }
        /// <summary>
        /// 反构造Reponse结构体 
        /// </summary>
        public void Parser(IT2UnPacker unpacker)
        {
            F368016_Info info = new F368016_Info();
			info.AccountLevel=unpacker.GetChar("account_level");//账户级别
			info.AccountName=unpacker.GetStr("account_name");//账户名称
			info.AccountNo=unpacker.GetStr("account_no");//账户编码
			info.BeginDate=unpacker.GetInt("begin_date");//启用日期
			info.BranchNo=unpacker.GetInt("branch_no");//托管机构
			info.BuildDateTime=unpacker.GetStr("build_datetime");//创建日期时间
			info.BuildOperatorName=unpacker.GetStr("build_operator_name");//创建人
			info.EnPtassetType=unpacker.GetStr("en_ptasset_type");//标的池资产类型
			info.EndDate=unpacker.GetInt("end_date");//到期日期
			info.PoolStatus=unpacker.GetChar("pool_status");//标的池状态
			info.EnPtassetTypeDetail=unpacker.GetStr("en_ptasset_type_detail");//标的池资产类型明细
			info.PtcontrolKind=unpacker.GetChar("ptcontrol_kind");//管控类型
			info.TargetpoolId=unpacker.GetInt("targetpool_id");//标的池编码
			info.TargetpoolName=unpacker.GetStr("targetpool_name");//标的池名称
			info.TargetpoolType=unpacker.GetChar("targetpool_type");//标的池类型
            info.CharConfig = unpacker.GetChar("char_config");//配置标志
           
            info.PtAcctAllowCodeList = new List<F368016_Info.StockCodeInfo>();
            // The clob column holds a packed dataset of its own, so its raw bytes are wrapped in a
            // second unpacker that is disposed when the loop ends. If that unpacker is at end from
            // the start, PtAcctAllowCodeList stays empty but not null.
            using (T2UnPacker clobUnpacker = new T2UnPacker(unpacker.GetRaw("ptacctallowcode_clob")))
            {
                while (!clobUnpacker.IsEOF)
                {
                    F368016_Info.StockCodeInfo stockCodeInfo = new F368016_Info.StockCodeInfo();
                    stockCodeInfo.ExchangeType = clobUnpacker.GetStr("exchange_type");//交易市场
                    stockCodeInfo.PoolCodeStatus = clobUnpacker.GetChar("poolcode_status");//允投状态
                    stockCodeInfo.StockCode = clobUnpacker.GetStr("stock_code");//证券代码

                    info.PtAcctAllowCodeList.Add(stockCodeInfo);
                  
                    // This call must stay; without it IsEOF never turns true and the loop does not
                    // end.
                    clobUnpacker.Next();
                }
            }

            F368016_InfoList.Add(info);
        }

        /// <summary>
        /// A null argument is added as a null entry, and any type other than F368016_Info throws
        /// InvalidCastException.
        /// </summary>
        public void Parser(object info)
        {
            F368016_InfoList.Add((F368016_Info)info);
        }
    }
}
