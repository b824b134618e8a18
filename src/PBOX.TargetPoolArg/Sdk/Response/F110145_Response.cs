/*
 * Holds the single-record result of the F110145 call. The constructor creates an empty
 * F110145_Info, and Parser either fills it from char_config, int_config and str_config or replaces
 * it with a given object.
 */
using HSUCF.Communication;

using HSUF.Wpf.Core.Sdk;

using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    public class F110145_Response : IResponse
    {
        public F110145_Response()
        {
            F110145_Info = new F110145_Info();
        }
        private F110145_Info _info;

        public F110145_Info F110145_Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public void Parser(IT2UnPacker unpacker)
        {
            // Writes into the existing object, so repeated calls overwrite one record instead of
            // adding records.
            F110145_Info.CharConfig = unpacker.GetChar("char_config");
            F110145_Info.IntConfig = unpacker.GetInt("int_config");
            F110145_Info.StrConfig = unpacker.GetStr("str_config");
        }



        public void Parser(object info)
        {
            // A null argument sets the property to null, and an argument of another type throws
            // InvalidCastException.
            F110145_Info = (F110145_Info)info;
        }
    }
}
