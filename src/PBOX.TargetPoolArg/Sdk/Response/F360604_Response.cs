/*
 * Accumulates product group records from function 360604 replies in an observable list. Each
 * Parser call adds one entry, built from named fields through the unpacker or supplied as a ready
 * F360604_Info. Entries keep the order of the calls.
 */
using System.Collections.ObjectModel;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    /// <summary>
    /// 资管前台-产品组查询返回
    /// </summary>
    public class F360604_Response : IResponse
    {
        private ObservableCollection<F360604_Info> _F360604_InfoList;
        /// <summary>
        /// 功能号：360604
        /// 名称：产品组查询
        /// 描述：产品组查询
        /// </summary>
        public F360604_Response()
        {
            F360604_InfoList = new ObservableCollection<F360604_Info>();
        }
        /// <summary>
        /// 产品组信息结构体
        /// </summary>
        public ObservableCollection<F360604_Info> F360604_InfoList
        {
            get
            {
                return this._F360604_InfoList;
            }
            set
            {
                this._F360604_InfoList = value;
            }
        }
        /// <summary>
        /// 反构造Reponse结构体 
        /// </summary>
        public void Parser(IT2UnPacker unpacker)
        {
            // Six fields are read: group number and name, product account, manager and product
            // name as strings, and branch_no as an integer.
            F360604_Info info = new F360604_Info();
            info.ProdGroupNo = unpacker.GetStr("prodgroup_no");
            info.ProdGroupName = unpacker.GetStr("prodgroup_name");
            info.ProdAccount = unpacker.GetStr("prod_account");
            info.BranchNo = unpacker.GetInt("branch_no");
            info.ProdManager = unpacker.GetStr("prod_manager");
            info.ProductName = unpacker.GetStr("product_name");
            

            F360604_InfoList.Add(info);
        }

        public void Parser(object info)
        {
            // Because of the cast, only F360604_Info instances can be added; any other type throws
            // InvalidCastException.
            F360604_InfoList.Add((F360604_Info)info);
        }
    }
}
