/*
 * Gathers investor account records from function 360530 replies into an observable list. Each
 * Parser call appends one record. That record is either built from the unpacker's named fields or
 * passed in as an already built F360530_Info, so the list grows across calls in call order.
 */
using System.Collections.ObjectModel;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    /// <summary>
    /// 资管前台-根据条件查询投资人返回
    /// </summary>
    public class F360530_Response : IResponse
    {
        private ObservableCollection<F360530_Info> _F360530_InfoList;
        /// <summary>
        /// 功能号：360530
        /// 名称：根据条件查询投资人[支持历史][API]
        /// 描述：根据条件查询投资人，根据输入内容进行查询。查询完毕后返回，本次未返回的数据，将在后续中心推送记录。
        /// </summary>
        public F360530_Response()
        {
            // The list is created here so that both Parser overloads can add to it without a null
            // check.
            F360530_InfoList = new ObservableCollection<F360530_Info>();
        }
        /// <summary>
        /// 投资人账户结构
        /// </summary>
        public ObservableCollection<F360530_Info> F360530_InfoList
        {
            get
            {
                return this._F360530_InfoList;
            }
            set
            {
                this._F360530_InfoList = value;
            }
        }
        /// <summary>
        /// 反构造Reponse结构体 
        /// </summary>
        public void Parser(IT2UnPacker unpacker)
        {
            F360530_Info info = new F360530_Info();
            info.PtinvestAccount = unpacker.GetStr("ptinvest_account");	
            info.ClientName = unpacker.GetStr("client_name");
            // BranchName takes branch_no read as a string, while BranchNo below reads the same
            // field as an integer. ProdName likewise comes from prod_account.
            info.BranchName = unpacker.GetStr("branch_no");
		    info.CompanyName = unpacker.GetStr("company_code");	
            info.ProdName = unpacker.GetStr("prod_account");	
            info.IdKind = unpacker.GetChar("id_kind");
            info.IdNo = unpacker.GetStr("id_no");
            info.Address = unpacker.GetStr("address");
            info.Telephone = unpacker.GetStr("telephone");
            info.PtaccountRights = unpacker.GetStr("ptaccount_rights");
            info.PtacctStatus = unpacker.GetChar("ptacct_status");
            info.OpenDate = unpacker.GetInt("open_date");
            info.BranchNo = unpacker.GetInt("branch_no");
            info.AssetProp = unpacker.GetStr("asset_prop");
            
            F360530_InfoList.Add(info);
        }

        public void Parser(object info)
        {
            // The cast throws InvalidCastException for any other type. A null argument passes the
            // cast and is added as a null entry.
            F360530_InfoList.Add((F360530_Info)info);
        }
    }
}
