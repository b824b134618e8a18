/*
 * Tests the mappings from pool query rows to the screen model, from that model to batch-review
 * items, and from account level back to its code. Each test builds rows with the Pool helper and
 * passes them through _Context. The assembly attribute turns off parallel test runs.
 */
using System.Collections.Generic;
using System.Linq;
using PBOX.TargetPoolArg;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PBOX.TargetPoolArg.Tests
{
    /// <summary>
    /// 应答到界面模型的映射（审核画面、审核窗体、批量审核用）
    /// </summary>
    public class MappingTests
    {
        public MappingTests()
        {
            // xUnit creates a new instance for each test, so this runs before every test.
            _Context.Initialize();
        }

        /// <summary>
        /// Every row shares the same id, name, type, account, branch and status. Only the level,
        /// control kind, asset detail and allowed codes change, and each code gets exchange "1" and
        /// status '1'.
        /// </summary>
        private static F368016_Info Pool(char level, char kind, string detail, params string[] codes)
        {
            return new F368016_Info
            {
                TargetpoolId = 9, TargetpoolName = "池", TargetpoolType = '1', AccountNo = "A1", AccountLevel = level,
                BranchNo = 2, PoolStatus = '1', PtcontrolKind = kind, EnPtassetTypeDetail = detail,
                PtAcctAllowCodeList = codes.Select(c => new F368016_Info.StockCodeInfo { StockCode = c, ExchangeType = "1", PoolCodeStatus = '1' }).ToList()
            };
        }

        [Fact]
        public void PoolRowsMapToTargetPoolInfo()
        {
            // The five rows cover levels '0' to '4' and control kinds '1', '0' and '2'. The second
            // row's detail string also holds a blank entry and an "x" entry.
            var rows = new[] { Pool('0', '1', "", "600000", "600519"), Pool('1', '0', "+0a,+1b,IF,TF,6a,7b,8c,cu, ,x"), Pool('2', '1', ""), Pool('3', '0', "0T"), Pool('4', '2', "") };
            // A null code list must come out as an empty EnStockCode, not as an error.
            rows[4].PtAcctAllowCodeList = null;

            var infos = _Context.ToModels<F368016_Info, TargetPoolInfo>(rows);

            Assert.Equal(new[] { AccountLevelType.TradeUnit, AccountLevelType.InvestAccount, AccountLevelType.Product, AccountLevelType.ProductGroup, AccountLevelType.Company }, infos.Select(s => s.AccountLevel));
            // Kind '2' has no match, so it maps to Unkown.
            Assert.Equal(new[] { ControlType.CodeType, ControlType.AssetType, ControlType.CodeType, ControlType.AssetType, ControlType.Unkown }, infos.Select(s => s.PtControlKind));
            Assert.Equal("600000,600519", infos[0].EnStockCode);
            Assert.Equal("", infos[4].EnStockCode);
            Assert.Equal(new[] { "600000", "600519" }, infos[0].AllowStockCodeList.Select(s => s.StockCode));
            Assert.Equal('1', infos[0].AllowStockCodeList[0].PoolCodeStatus);
            // Ten detail entries give eight results: " " and "x" are dropped. "IF" gives 3, "TF"
            // gives 4, "cu" gives 5, and "+0a" gives 0.
            Assert.Equal("0,1,3,4,6,7,8,5", string.Join(",", infos[1].AssetTypeDetail.Select(s => s.AssetType)));
            Assert.Equal("+0a,+1b,IF,TF,6a,7b,8c,cu", string.Join(",", infos[1].AssetTypeDetail.Select(s => s.AssetSubType)));
            Assert.Equal((9, "池", '1', "A1", 2, '1'), (infos[2].TargetPoolId, infos[2].TargetPoolName, infos[2].TargetPoolType, infos[2].AccountNo, infos[2].BranchNo, infos[2].PoolStatus));
            Assert.False(infos[2].IsChecked);
        }

        [Fact]
        public void CheckedPoolsMapToBatchReviewClob()
        {
            var infos = _Context.ToModels<F368016_Info, TargetPoolInfo>(new[] { Pool('0', '1', "") });

            // Only the id, pool status and branch are checked here.
            var clob = _Context.ToModels<TargetPoolInfo, F368018_Request.PtRiskIndexClob>(infos).Single();

            Assert.Equal((9, '1', 2), (clob.TargetpoolId, clob.PoolStatus, clob.BranchNo));
        }

        [Fact]
        public void AccountLevelMapsBackToDictionaryCode()
        {
            // This is the reverse of the char-to-level mapping: Product becomes "2" and Company
            // becomes "4".
            Assert.Equal("2", _Context.ToModel<AccountLevelType, string>(AccountLevelType.Product));
            Assert.Equal("4", _Context.ToModel<AccountLevelType, string>(AccountLevelType.Company));
        }
    }
}
