/*
 * Accumulates rows for the product-list query in F360515_InfoList, which the constructor creates
 * empty so that Parser can append without a null check. Parser(IT2UnPacker) copies trade_unit,
 * client_name, branch_no, ptinvest_account, ptunit_status and asset_prop into a new F360515_Info.
 * Parser(object) appends a ready-made F360515_Info.
 */
using System.Collections.ObjectModel;

using HSUCF.Communication;

using HSUF.Wpf.Core.Sdk;

using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    public class F360515_Response : IResponse
    {
        public F360515_Response()
        {
            F360515_InfoList = new ObservableCollection<F360515_Info>();
        }

        private ObservableCollection<F360515_Info> _info_list;

        public ObservableCollection<F360515_Info> F360515_InfoList
        {
            get { return _info_list; }
            set { _info_list = value; }
        }

        public void Parser(IT2UnPacker unpacker)
        {
            // A fresh object per call keeps each appended row separate from the next.
            F360515_Info v_info = new F360515_Info();
            v_info.TradeUnit = unpacker.GetStr("trade_unit");
            v_info.ClientName = unpacker.GetStr("client_name");
            v_info.BranchNo = unpacker.GetInt("branch_no");         
            v_info.PtinvestAccount = unpacker.GetStr("ptinvest_account");
            // ptunit_status is read as a single char, while asset_prop is read as a string.
            v_info.PtunitStatus = unpacker.GetChar("ptunit_status");
            v_info.AssetProp = unpacker.GetStr("asset_prop");
            F360515_InfoList.Add(v_info);
        }

        public void Parser(object info)
        {
            // A null argument is appended as a null item; any other type throws
            // InvalidCastException.
            F360515_InfoList.Add((F360515_Info)info);
        }
    }
}
