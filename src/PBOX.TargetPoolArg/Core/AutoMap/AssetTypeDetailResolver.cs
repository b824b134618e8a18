/*
 * Splits the comma-separated asset type detail of an F368016_Info into TargetPoolAssetSubInfo
 * entries for AutoMapper, each keeping its token as AssetSubType with a derived AssetType code; a
 * token that fails is logged and skipped while the rest continue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HSUCF.WPF.Core;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Core.AutoMap
{
    public class AssetTypeDetailResolver: IValueResolver<F368016_Info, TargetPoolInfo, IList<TargetPoolAssetSubInfo>>
    {
        public IList<TargetPoolAssetSubInfo> Resolve(F368016_Info source, TargetPoolInfo destination, IList<TargetPoolAssetSubInfo> destMember, ResolutionContext context)
        {
            var targetPoolAssetSubInfoList = new List<TargetPoolAssetSubInfo>();

            foreach (var str  in source.EnPtassetTypeDetail.Split(','))
            {
                if(string.IsNullOrWhiteSpace(str)) continue;
                try
                {
                    var chars = str.ToCharArray();
                    // One-character tokens such as "5" are dropped and add no entry.
                    if(chars.Length <= 1)continue;
                    var item = new TargetPoolAssetSubInfo() {AssetType = "", AssetSubType = str};
                    // A leading '+' makes the second character the type, so "+2x" gets AssetType
                    // "2".
                    if (chars.FirstOrDefault() == '+')
                    {
                        item.AssetType = chars.ElementAtOrDefault(1).ToString();
                    }
                    else if ("IF,IC,IH".Split(',').Contains(str))
                    {
                        // Tokens must match these lists exactly, so "IFx" is not type "3".
                        item.AssetType = "3";
                    }
                    else if ("TF,0T".Split(',').Contains(str))
                    {
                        item.AssetType = "4";
                    }
                    else if ("6a,6b".Split(',').Contains(str))
                    {
                        item.AssetType = "6";
                    }
                    else if ("7a,7b".Split(',').Contains(str))
                    {
                        item.AssetType = "7";
                    }
                    else if ("8c,8d".Split(',').Contains(str))
                    {
                        item.AssetType = "8";
                    }
                    else
                    {
                        // Any other token of two or more characters, such as "ab", lands in type
                        // "5".
                        item.AssetType = "5";
                    }
                    targetPoolAssetSubInfoList.Add(item);
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e?.Message,nameof(Resolve));
                }
            }

            // Empty when no token qualifies, for example an input of only commas.
            return targetPoolAssetSubInfoList;
        }
    }
}
