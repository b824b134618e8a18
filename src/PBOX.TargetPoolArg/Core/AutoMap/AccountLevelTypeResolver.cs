/*
 * Maps the account level of an F368016_Info record onto AccountLevelType for AutoMapper and
 * converts a level back to its code string; codes "0" to "3" name four levels and everything else
 * means Company.
 */
using AutoMapper;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Core.AutoMap
{
    public class AccountLevelTypeResolver: IValueResolver<F368016_Info, TargetPoolInfo, AccountLevelType>
    {
        public AccountLevelType Resolve(F368016_Info source, TargetPoolInfo destination, AccountLevelType destMember, ResolutionContext context)
        {
            // AccountLevel is matched by its text form, so a level that prints as "2" resolves to
            // Product and one printing as "9" falls back to Company.
            return Converter(source.AccountLevel.ToString());
        }

        public static AccountLevelType Converter(string type)
        {
            return type switch
            {
                "0" => AccountLevelType.TradeUnit,
                "1" => AccountLevelType.InvestAccount,
                "2" => AccountLevelType.Product,
                "3" => AccountLevelType.ProductGroup,
                _ => AccountLevelType.Company
            };
        }
        /// <summary>
        /// Inverse of Converter for the four coded levels; Company and any other value give "4", so
        /// "9" round-trips as "4".
        /// </summary>
        public static string ConverterBack(AccountLevelType type)
        {
            return type switch
            {
                AccountLevelType.TradeUnit  =>"0",
                AccountLevelType.InvestAccount =>"1",
                AccountLevelType.Product =>"2",
                AccountLevelType.ProductGroup =>"3", 
                _ =>"4"
            };
        }
    }
}
