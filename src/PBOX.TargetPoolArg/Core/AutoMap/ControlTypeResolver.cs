/*
 * Maps the control kind on an F368016_Info to the ControlType enum for AutoMapper, and maps it
 * back to text. Converter compares text, so "0" gives AssetType, "1" gives CodeType and anything
 * else gives Unkown. ConverterBack returns "-1" for Unkown and any other value, so an unrecognised
 * kind such as "5" comes back as "-1".
 */
using AutoMapper;

using PBOX.TargetPoolArg.Models;

using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Core.AutoMap
{
    public class ControlTypeResolver : IValueResolver<F368016_Info, TargetPoolInfo, ControlType>
    {
        public ControlType Resolve(F368016_Info source, TargetPoolInfo destination, ControlType destMember, ResolutionContext context)
        {
            // PtcontrolKind is compared through its ToString form, which must be exactly "0" or
            // "1" to match.
            return Converter(source.PtcontrolKind.ToString());
        }

        public static ControlType Converter(string type)
        {
            switch (type)
            {
                case "0":
                    return ControlType.AssetType;
                case "1":
                    return ControlType.CodeType;
                default:
                    return ControlType.Unkown;
            }
        }

        public static string ConverterBack(ControlType type)
        {
            switch (type)
            {
                case ControlType.AssetType:
                    return "0";
                case ControlType.CodeType:
                    return "1";
                case ControlType.Unkown:
                    return "-1";
                default:
                    return "-1";
            }
        }
    }
}
