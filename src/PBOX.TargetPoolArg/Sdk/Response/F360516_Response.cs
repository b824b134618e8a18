/*
 * Collects product basic-information records from function 360516 replies into an observable list.
 * The constructor creates the list. Each call to either Parser overload appends one entry: the
 * unpacker overload builds an F360516_Info from named reply fields, while the object overload
 * takes a record that is already built. Entries accumulate across calls in call order, and the
 * property setter can swap the shared list out.
 */
using System.Collections.ObjectModel;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    /// <summary>
    /// 资管前台-各产品基本信息查询返回
    /// </summary>
    public class F360516_Response : IResponse
    {
        /// <summary>
        /// Backing store for F360516_InfoList. Every Parser call appends here, so if the setter
        /// assigns null, later Parser calls throw NullReferenceException.
        /// </summary>
        private ObservableCollection<F360516_Info> _F360516_InfoList;
        /// <summary>
        /// 功能号：360516
        /// 名称：各产品基本信息[支持历史][API]
        /// 描述：各产品基本信息查询
        /// </summary>
        public F360516_Response()
        {
            F360516_InfoList = new ObservableCollection<F360516_Info>();
        }
        /// <summary>
        /// 各产品基本信息结构体
        /// </summary>
        public ObservableCollection<F360516_Info> F360516_InfoList
        {
            get
            {
                return this._F360516_InfoList;
            }
            set
            {
                this._F360516_InfoList = value;
            }
        }
        /// <summary>
        /// 反构造Reponse结构体 
        /// </summary>
        public void Parser(IT2UnPacker unpacker)
        {
            // A fresh record is built on each call, so earlier entries are never overwritten.
            // ProdCode is read from prod_account and CompanyName from company_code.
            F360516_Info info = new F360516_Info();
            info.ProdCode = unpacker.GetStr("prod_account");
            info.ProductName = unpacker.GetStr("product_name");
            info.ProductType = unpacker.GetStr("ptprod_type");
            info.ProdManager = unpacker.GetStr("prod_manager");
            info.ProdOperator = unpacker.GetStr("prod_operator");
            info.CompanyName = unpacker.GetStr("company_code");
            info.BranchNo = unpacker.GetInt("branch_no");
            info.ProductStatus = unpacker.GetChar("product_status");
            info.BeginDate = unpacker.GetInt("begin_date");
            info.EndDate = unpacker.GetInt("end_date");
            info.LastNetValue = unpacker.GetDouble("last_net_value");
            info.StartBalance = unpacker.GetDouble("start_balance");
            info.StartShare = unpacker.GetDouble("start_share");
            info.Address = unpacker.GetStr("address");
            info.Telephone = unpacker.GetStr("telephone");
            info.OpenDate = unpacker.GetInt("open_date");
            info.PtProdSubType = unpacker.GetChar("ptprod_sub_type");

            // Adding to the ObservableCollection raises CollectionChanged, so any bound view is
            // told of each new entry.
            F360516_InfoList.Add(info);
        }

        public void Parser(object info)
        {
            F360516_InfoList.Add((F360516_Info)info);
        }
    }
}
