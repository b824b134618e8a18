/*
 * Joins the stock codes of the account's allowed-code list with commas for AutoMapper, so codes A
 * and B give "A,B". An empty list gives "". An exception, such as from a null list, also gives "".
 */
using System.Linq;

using AutoMapper;

using PBOX.TargetPoolArg.Models;

using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Core.AutoMap
{
    public class EnStockCodeResolver : IValueResolver<F368016_Info, TargetPoolInfo, string>
    {
        public string Resolve(F368016_Info source, TargetPoolInfo destination, string destMember, ResolutionContext context)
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
