using System.Linq;

using AutoMapper;

using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Core.AutoMap
{
    public class EnStockCodeResolver : ValueResolver<F368016_Info, string>
    {
        protected override string ResolveCore(F368016_Info source)
        {
            try
            {
                return string.Join(",", source.PtAcctAllowCodeList.Select(s => s.StockCode).ToArray());
            }
            catch
            {
                return "";
            }
        }
    }
}
