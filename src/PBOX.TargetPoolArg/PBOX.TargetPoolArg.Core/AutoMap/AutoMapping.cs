using System.Runtime.CompilerServices;

using AutoMapper;
using HSUF.Framework.Models;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request.F368018_Request;

namespace PBOX.TargetPoolArg.Core.AutoMap {
    public class AutoMapping{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateMapping(){
            Mapper.CreateMap<F368016_Info.StockCodeInfo, TargetPoolInfo.AllowStockCodeInfo>();
            Mapper.CreateMap<F368016_Info, TargetPoolInfo>()
                    .ForMember(s => s.AllowStockCodeList, o => o.MapFrom(s => s.PtAcctAllowCodeList))
                    .ForMember(s => s.EnStockCode, o => o.ResolveUsing<EnStockCodeResolver>())
                    .ForMember(s => s.AccountLevel, o => o.ResolveUsing<AccountLevelTypeResolver>())
                    .ForMember(s => s.AssetTypeDetail, o => o.ResolveUsing<AssetTypeDetailResolver>())
                    .ForMember(s => s.PtControlKind, o => o.ResolveUsing<ControlTypeResolver>())
                    .ForMember(s => s.IsChecked, o => o.Ignore());
                    
            Mapper.CreateMap<F360530_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ClientName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.PtinvestAccount))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            Mapper.CreateMap<F360515_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ClientName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.TradeUnit))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            Mapper.CreateMap<F360516_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ProductName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.ProdCode))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            Mapper.CreateMap<F360604_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.ProdGroupName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.ProdGroupNo))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            Mapper.CreateMap<F120061_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.BranchName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.BranchNo))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            Mapper.CreateMap<F368016_Info, NameValue>()
                    .ForMember(s => s.Name, o => o.MapFrom(s => s.TargetpoolName))
                    .ForMember(s => s.Value, o => o.MapFrom(s => s.TargetpoolId.ToString()))
                    .ForMember(s => s.IsSelected, o => o.Ignore());

            Mapper.CreateMap<TargetPoolInfo, PtRiskIndexClob>();


            Mapper.CreateMap<string, AccountLevelType>().ConvertUsing(s => AccountLevelTypeResolver.Converter(s));
            Mapper.CreateMap<AccountLevelType,string>().ConvertUsing(s => AccountLevelTypeResolver.ConverterBack(s));
        
            Mapper.CreateMap<string, ControlType>().ConvertUsing(s => ControlTypeResolver.Converter(s));
            Mapper.CreateMap<ControlType, string>().ConvertUsing(s => ControlTypeResolver.ConverterBack(s));

            Mapper.AssertConfigurationIsValid();
        }
    }
}
