/*
 * Collects department rows for the F120061 call into an observable list. Each Parser call appends
 * exactly one F120061_Info, either built from branch_name and branch_no or passed in ready-made.
 * The list is created empty in the constructor and is never cleared here.
 */
using System.Collections.ObjectModel;

using HSUCF.Communication;

using HSUF.Wpf.Core.Sdk;

using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    public class F120061_Response : IResponse
    {
        public F120061_Response()
        {
            F120061_InfoList = new ObservableCollection<F120061_Info>();
        }

        private ObservableCollection<F120061_Info> _info_list;

        public ObservableCollection<F120061_Info> F120061_InfoList
        {
            get { return _info_list; }
            set { _info_list = value; }
        }

        public void Parser(IT2UnPacker unpacker)
        {
            F120061_Info v_info = new F120061_Info();
            v_info.BranchName = unpacker.GetStr("branch_name");
            v_info.BranchNo = unpacker.GetInt("branch_no");
            F120061_InfoList.Add(v_info);
        }

        public void Parser(object info)
        {
            // A null argument casts to null and is appended as a null item; an argument of any
            // other type throws InvalidCastException.
            F120061_InfoList.Add((F120061_Info)info);
        }
    }
}
