/*
 * Builds one AutoMapper mapper for the process. It turns SDK response records into target-pool
 * models, and into NameValue name/value pairs for selection lists. It also converts strings to and
 * from the AccountLevelType and ControlType enums. Callers must run CreateMapping before they use
 * Mapper, which stays null until then. The mapper is published only after its configuration passes
 * validation.
 */
using System.Runtime.CompilerServices;

using AutoMapper;
using HSUF.Framework.Models;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Model;
using static PBOX.TargetPoolArg.Sdk.Request.F368018_Request;

namespace PBOX.TargetPoolArg.Core.AutoMap {
    public class AutoMapping{
        /// <summary>
        /// 映射器，CreateMapping 只建一次
        /// </summary>
        public static IMapper Mapper { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateMapping(){
            // Later calls return here and reuse the mapper built by the first successful call.
            if (Mapper != null) return;
            var config = new MapperConfiguration(cfg => {
            // This item map lets the AllowStockCodeList member below convert each element of
            // PtAcctAllowCodeList.
            cfg.CreateMap<F368016_Info.StockCodeInfo, TargetPoolInfo.AllowStockCodeInfo>();
            // Four members come from custom resolver classes. IsChecked is ignored, so it keeps
            // its default and is not reported as unmapped by the validation at the end.
            cfg.CreateMap<F368016_Info, TargetPoolInfo>()
                    .ForMember(s => s.AllowStockCodeList, o => o.MapFrom(s => s.PtAcctAllowCodeList))
                    .ForMember(s => s.EnStockCode, o => o.MapFrom<EnStockCodeResolver>())
                    .ForMember(s => s.AccountLevel, o => o.MapFrom<AccountLevelTypeResolver>())
                    .ForMember(s => s.AssetTypeDetail, o => o.MapFrom<AssetTypeDetailResolver>())
                    .ForMember(s => s.PtControlKind, o => o.MapFrom<ControlTypeResolver>())
                    .ForMember(s => s.IsChecked, o => o.Ignore());
                    
            // Each NameValue map picks one source field as Name and one as Value. IsSelected is
            // ignored and keeps its default.
            cfg.CreateMap<F360530_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ClientName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.PtinvestAccount))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            cfg.CreateMap<F360515_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ClientName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.TradeUnit))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            cfg.CreateMap<F360516_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ProductName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.ProdCode))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            cfg.CreateMap<F360604_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ProdGroupName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.ProdGroupNo))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            cfg.CreateMap<F120061_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.BranchName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.BranchNo))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            // TargetpoolId is converted with ToString before it is assigned to Value.
            cfg.CreateMap<F368016_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.TargetpoolName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.TargetpoolId.ToString()))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            // This map has no member overrides, so it relies on AutoMapper's default name
            // matching.
            cfg.CreateMap<TargetPoolInfo, PtRiskIndexClob>();


            // These converters apply to any string and AccountLevelType member pair, in both
            // directions, through the resolver's static methods.
            cfg.CreateMap<string, AccountLevelType>().ConvertUsing(s => AccountLevelTypeResolver.Converter(s));
            cfg.CreateMap<AccountLevelType,string>().ConvertUsing(s => AccountLevelTypeResolver.ConverterBack(s));
        
            cfg.CreateMap<string, ControlType>().ConvertUsing(s => ControlTypeResolver.Converter(s));
            cfg.CreateMap<ControlType, string>().ConvertUsing(s => ControlTypeResolver.ConverterBack(s));

            });
            // This throws if any destination member is left unmapped. In that case Mapper stays
            // null, and the next call builds the configuration again.
            config.AssertConfigurationIsValid();
            Mapper = config.CreateMapper();
        }
    }
}
