/*
 * Exercises the target-pool commands reached through _Context.CmdManger end to end, building each
 * request the way the screens do and reading back what the server kept. Run turns a command's
 * callback into a return value. AddPool creates a pool with F368017 action 0 and returns its new
 * id; most tests start from such a pool and then edit, delete, cancel, copy or review it with
 * F368017 or F368018. Pool and Pools read the list through F368016 to check the outcome. Pools 1
 * and 2 must already exist before any test adds one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using HSUCF.Communication;
using HSUF.Framework;
using HSUF.Wpf.Core.Threading;
using PBOX.TargetPoolArg;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request;
using Xunit;

namespace PBOX.TargetPoolArg.Tests
{
    /// <summary>
    /// 各命令经 _Context.CmdManger 到后台，请求按视图模型的方式组装
    /// </summary>
    public class CommandManagerTests
    {
        /// <summary>
        /// Menu number put on most requests here; the review test sets CmdManger.MenuId to 1002 on
        /// its own, and PassAndTurnDownOnePool sends _Context.MenuId instead.
        /// </summary>
        private const int MenuId = 1001;

        public CommandManagerTests()
        {
            // Runs before every fact, because xUnit creates a new instance of the class for each
            // test.
            _Context.Initialize();
        }

        /// <summary>
        /// Passes a callback that stores the result and returns it after Execute. This works only
        /// when the command calls back before Execute returns; otherwise result stays null and the
        /// caller's .Result throws NullReferenceException.
        /// </summary>
        private static IWorkResult<T> Run<TRequest, T>(IWorkCommand<TRequest, T> command, TRequest request)
        {
            IWorkResult<T> result = null;
            command.Execute(request, r => result = r);
            return result;
        }

        /// <summary>
        /// Builds count codes on exchange type "1", numbered from 600000 + from, each with
        /// PoolCodeStatus '1'; for example Codes(2) gives 600000 and 600001, and Codes(1005) runs
        /// up to 601004.
        /// </summary>
        private static List<F368017_Request.StockCodeClobInfo> Codes(int count, int from = 0)
        {
            return Enumerable.Range(from, count).Select(i => new F368017_Request.StockCodeClobInfo { ExchangeType = "1", StockCode = (600000 + i).ToString(), PoolCodeStatus = '1' }).ToList();
        }

        /// <summary>
        /// 新增标的池，如 TargetPoolAddVM.SaveData 的首次请求
        /// </summary>
        private static int AddPool(string name, IList<F368017_Request.StockCodeClobInfo> codes, char verifyStatus = '1')
        {
            // ActionIn 0 with TargetpoolId 0 asks for a new pool, and the id the server assigns
            // comes back in TargetPoolId. The chunked test passes verifyStatus '0' for its first
            // chunk; every other caller keeps the default '1'.
            return Run(_Context.CmdManger.F368017_Command, new F368017_Request
            {
                MenuId = MenuId, BranchNo = 1, ActionIn = 0, TargetpoolName = name, TargetpoolId = 0, ValidFlag = '0', VerifyStatus = verifyStatus,
                TargetpoolType = '1', PtcontrolKind = '1', AccountNo = "T001", AccountLevel = '0', BeginDate = 20260101, EndDate = 20991231,
                PoolStatus = '1', EnPtassetType = "", EnPtassetTypeDetail = "", StockCodeClob = codes
            }).Result.TargetPoolId;
        }

        private static IList<F368016_Info> Pools(int actionIn = 0)
        {
            // Lists pools for the operator's branch. actionIn 0 gives the full list; the tests
            // treat actionIn 1 as the list of pools awaiting review.
            return Run(_Context.CmdManger.F368016_Command, new F368016_Request { MenuId = MenuId, BranchNo = HsufContext.CurrOpeartor.OperatorBranch, ActionIn = actionIn }).Result;
        }

        private static F368016_Info Pool(int id)
        {
            // SingleOrDefault gives null once a pool is gone, which DeleteRemovesPool relies on,
            // and throws if the id is listed twice.
            return Pools().SingleOrDefault(s => s.TargetpoolId == id);
        }

        [Fact]
        public void SetupScreenLoadsPoolsAndParameter()
        {
            var pools = Pools();
            // Config 37006 is read alongside the pool list, and its CharConfig is expected to be
            // '0'.
            var parameter = Run(_Context.CmdManger.F110145_Command, new F110145_Request { MenuId = MenuId, ConfigNo = 37006, BranchNo = HsufContext.CurrOpeartor.OperatorBranch }).Result;

            var first = pools.Single(s => s.TargetpoolId == 1);
            // Pool 1 from the starting data carries its account name and its codes joined by
            // commas in EnStockCodeInfo; pool 2 carries an asset-type detail string.
            Assert.Equal(("成长一号投资范围", '1', "T001", '0', "成长一号交易单元"), (first.TargetpoolName, first.PtcontrolKind, first.AccountNo, first.AccountLevel, first.AccountName));
            Assert.Equal("600000,000001", first.EnStockCodeInfo);
            Assert.Equal("+0b,IF", pools.Single(s => s.TargetpoolId == 2).EnPtassetTypeDetail);
            Assert.Equal('0', parameter.CharConfig);
        }

        [Fact]
        public void AccountsOfEachLevelAreListedByBranch()
        {
            // Each account level has its own command. Products are asked for under branch 2, while
            // the other four use _Context.BranchNo.
            var tradeUnits = Run(_Context.CmdManger.F360515_Command, new F360515_Request { MenuId = MenuId, BranchNo = _Context.BranchNo }).Result;
            var products = Run(_Context.CmdManger.F360516_Command, new F360516_Request { MenuId = MenuId, BranchNo = 2 }).Result;
            var investAccounts = Run(_Context.CmdManger.F360530_Command, new F360530_Request { MenuId = MenuId, BranchNo = _Context.BranchNo, ActionIn = 0 }).Result;
            var groups = Run(_Context.CmdManger.F360604_Command, new F360604_Request { MenuId = MenuId, BranchNo = _Context.BranchNo, ActionIn = 0 }).Result;
            var branches = Run(_Context.CmdManger.F120061_Command, new F120061_Request { MenuId = MenuId, BranchNo = _Context.BranchNo, ActionIn = 3 }).Result;

            Assert.Equal(new[] { "T001", "T002", "T003" }, tradeUnits.Select(s => s.TradeUnit));
            // Index 2 is T003, by the order checked just above.
            Assert.Equal(('0', "B"), (tradeUnits[2].PtunitStatus, tradeUnits[2].AssetProp));
            Assert.Equal(new[] { ("P003", '1') }, products.Select(s => (s.ProdCode, s.ProductStatus)));
            // ChoseItems must be a writable list on each product; adding one item leaves exactly
            // one, so it starts out empty.
            products[0].ChoseItems.Add(new choseItem { ChoseName = "P003" });
            Assert.Single(products[0].ChoseItems);
            // ToModels maps info rows to NameValue. For investment accounts the account number
            // lands in Value; for branches the branch name lands in Name.
            Assert.Equal(new[] { "I001", "I002" }, _Context.ToModels<F360530_Info, HSUF.Framework.Models.NameValue>(investAccounts).Select(s => s.Value));
            Assert.Equal(("G001", "权益产品组"), (groups.Single().ProdGroupNo, groups.Single().ProdGroupName));
            Assert.Equal(new[] { "上海分公司", "深圳分公司" }, _Context.ToModels<F120061_Info, HSUF.Framework.Models.NameValue>(branches).Select(s => s.Name));

            // Packs a request by hand, without sending it, and reads the buffer back to check that
            // InitParams writes prod_account and company_code under those field names.
            var packer = new T2Packer();
            new F120061_Request { ProdAccount = "P001", CompanyCode = "C01" }.InitParams(packer);
            var sent = new T2UnPacker(packer.PackerBuffer);
            Assert.Equal(("P001", "C01"), (sent.GetStr("prod_account"), sent.GetStr("company_code")));
        }

        [Fact]
        public void AddSendsCodesInChunksAndListsThemAll()
        {
            // The 1005 codes go in two F368017 calls. The first 1000 create the pool, and the last
            // 5 follow in a second action-0 request that names the id just returned.
            var codes = Codes(1005);

            var id = AddPool("大池", codes.Take(1000).ToList(), '0');
            var next = Run(_Context.CmdManger.F368017_Command, new F368017_Request
            {
                MenuId = MenuId, BranchNo = 1, ActionIn = 0, TargetpoolId = id, VerifyStatus = '1', ValidFlag = '1', PoolStatus = '1', PtcontrolKind = '1', StockCodeClob = codes.Skip(1000).ToList()
            });

            Assert.False(next.IsError);
            // The second chunk must not make a new pool, so the same id comes back.
            Assert.Equal(id, next.Result.TargetPoolId);
            var pool = Pool(id);
            // Name and account come from the first chunk. The second chunk carries neither and
            // does not clear them, and PoolStatus ends at '1'.
            Assert.Equal(("大池", '1', "成长一号交易单元"), (pool.TargetpoolName, pool.PoolStatus, pool.AccountName));
            // All 1005 codes must be listed in sending order, so the second chunk is appended to
            // the first rather than replacing it.
            Assert.Equal(codes.Select(s => s.StockCode), pool.PtAcctAllowCodeList.Select(s => s.StockCode));
        }

        [Fact]
        public void ModifyUpdatesPoolAndMergesCodes()
        {
            var id = AddPool("改前", Codes(2));

            // ActionIn 1 edits the pool in place. Name, type, account, account level and end date
            // are replaced, and AccountName follows the new account P001.
            var result = Run(_Context.CmdManger.F368017_Command, new F368017_Request
            {
                MenuId = MenuId, BranchNo = 1, ActionIn = 1, TargetpoolName = "改后", TargetpoolId = id, ValidFlag = '0', VerifyStatus = '1',
                TargetpoolType = '0', PtcontrolKind = '1', AccountNo = "P001", AccountLevel = '2', BeginDate = 20260101, EndDate = 20301231,
                PoolStatus = '1', EnPtassetType = "", EnPtassetTypeDetail = "",
                StockCodeClob = new List<F368017_Request.StockCodeClobInfo>
                {
                    new F368017_Request.StockCodeClobInfo { ExchangeType = "1", StockCode = "600000", PoolCodeStatus = '3' },
                    new F368017_Request.StockCodeClobInfo { ExchangeType = "2", StockCode = "000002", PoolCodeStatus = '1' }
                }
            });

            Assert.Equal(id, result.Result.TargetPoolId);
            var pool = Pool(id);
            Assert.Equal(("改后", '0', "P001", "成长一号", 20301231), (pool.TargetpoolName, pool.TargetpoolType, pool.AccountNo, pool.AccountName, pool.EndDate));
            // Codes merge by code. 600000 keeps its place with the new status '3', 600001 stays
            // although it was not sent, and 000002 is added at the end.
            Assert.Equal(new[] { "600000:3", "600001:1", "000002:1" }, pool.PtAcctAllowCodeList.Select(s => s.StockCode + ":" + s.PoolCodeStatus));
        }

        [Fact]
        public void DeleteRemovesPool()
        {
            var id = AddPool("待删", Codes(1));

            // ActionIn 2 deletes by TargetpoolId alone, with an empty code list.
            var result = Run(_Context.CmdManger.F368017_Command, new F368017_Request
            {
                BranchNo = 1, MenuId = MenuId, ActionIn = 2, ValidFlag = '0', VerifyStatus = '1', TargetpoolId = id, StockCodeClob = new List<F368017_Request.StockCodeClobInfo>()
            });

            Assert.False(result.IsError);
            Assert.Null(Pool(id));
        }

        [Fact]
        public void CancelSetsStatusAsSentAndAwaitsReview()
        {
            var id = AddPool("待撤", Codes(1));
            // The pool is passed first, so that the cancel below starts from a reviewed pool.
            Run(_Context.CmdManger.F368018_Command, new F368018_Request { ActionIn = F368018_Request.ActionInType.Pass, BranchNo = 1, MenuId = MenuId, TargetpoolId = id, PoolStatus = '1' });

            // ActionIn 3 with PoolStatus '5' stores that status and puts the pool back on the list
            // read with actionIn 1.
            Run(_Context.CmdManger.F368017_Command, new F368017_Request
            {
                BranchNo = 1, MenuId = MenuId, ActionIn = 3, TargetpoolId = id, ValidFlag = '0', PoolStatus = '5', StockCodeClob = new List<F368017_Request.StockCodeClobInfo>()
            });

            Assert.Equal('5', Pool(id).PoolStatus);
            Assert.Contains(Pools(1), s => s.TargetpoolId == id);
        }

        [Fact]
        public void CopyMakesPoolForTargetAccountAwaitingReview()
        {
            var source = Pool(1);

            // ActionIn 5 copies pool 1 to account T002. The copy gets a new id, the source's name
            // and codes, branch 1, the account name of T002 and status '1', while pool 1 still
            // shows '0' afterwards.
            var result = Run(_Context.CmdManger.F368017_Command, new F368017_Request
            {
                ActionIn = 5, VerifyStatus = '1', MenuId = MenuId, ValidFlag = '0', AccountLevel = '0', BranchNo = 1, TargetpoolId = 1, AccountNo = "T002"
            });

            var copy = Pool(result.Result.TargetPoolId);
            Assert.NotEqual(1, copy.TargetpoolId);
            Assert.Equal((source.TargetpoolName, "T002", "稳健二号交易单元", 1, '1'), (copy.TargetpoolName, copy.AccountNo, copy.AccountName, copy.BranchNo, copy.PoolStatus));
            Assert.Equal(source.EnStockCodeInfo, copy.EnStockCodeInfo);
            Assert.Equal('0', Pool(1).PoolStatus);
        }

        [Fact]
        public void ReviewScreenListsPoolsAwaitingReview()
        {
            var id = AddPool("待审", Codes(2));
            // Setting CmdManger.MenuId also changes _Context.MenuId, as the first assertion
            // checks.
            _Context.CmdManger.MenuId = 1002;

            var infos = _Context.ToModels<F368016_Info, TargetPoolInfo>(Pools(1));

            Assert.Equal(1002, _Context.MenuId);
            Assert.DoesNotContain(infos, s => s.TargetPoolId == 1);
            var info = infos.Single(s => s.TargetPoolId == id);
            // ToModels turns the raw chars into enums. A new pool sent with AccountLevel '0' and
            // PtcontrolKind '1' maps to TradeUnit and CodeType, and its two codes join as
            // "600000,600001"; pool 2 maps to Product.
            Assert.Equal(("600000,600001", AccountLevelType.TradeUnit, ControlType.CodeType), (info.EnStockCode, info.AccountLevel, info.PtControlKind));
            Assert.Equal(AccountLevelType.Product, infos.Single(s => s.TargetPoolId == 2).AccountLevel);
        }

        [Fact]
        public void PassAndTurnDownOnePool()
        {
            var passed = AddPool("通过", Codes(1));
            var turnedDown = AddPool("驳回", Codes(1));

            // Each pool is reviewed on its own with a remark. Pass must leave status '0' and
            // TurnDown status '3'.
            foreach (var (id, action) in new[] { (passed, F368018_Request.ActionInType.Pass), (turnedDown, F368018_Request.ActionInType.TurnDown) })
            {
                var result = Run(_Context.CmdManger.F368018_Command, new F368018_Request { ActionIn = action, BranchNo = 1, MenuId = _Context.MenuId, TargetpoolId = id, PoolStatus = '1', Remark = "意见" });
                Assert.False(result.IsError);
            }

            Assert.Equal(('0', '3'), (Pool(passed).PoolStatus, Pool(turnedDown).PoolStatus));
        }

        [Fact]
        public void BatchReviewPassesCheckedPools()
        {
            var ids = new[] { AddPool("批一", Codes(1)), AddPool("批二", Codes(1)) };
            var checkedInfos = _Context.ToModels<F368016_Info, TargetPoolInfo>(Pools(1)).Where(s => ids.Contains(s.TargetPoolId));

            // Batch mode names no TargetpoolId or BranchNo; the checked rows go as
            // PtRiskIndexList, converted from TargetPoolInfo by ToModels. Both pools must end at
            // '0' and drop off the awaiting-review list.
            var result = Run(_Context.CmdManger.F368018_Command, new F368018_Request
            {
                MenuId = MenuId, ActionIn = F368018_Request.ActionInType.Pass, BatchFlag = F368018_Request.BatchFlags.Batch,
                PtRiskIndexList = _Context.ToModels<TargetPoolInfo, F368018_Request.PtRiskIndexClob>(checkedInfos)
            });

            Assert.False(result.IsError);
            Assert.All(ids, id => Assert.Equal('0', Pool(id).PoolStatus));
            Assert.DoesNotContain(Pools(1), s => ids.Contains(s.TargetpoolId));
        }

        [Fact]
        public void RequestsAreLoggedAsJson()
        {
            // ToString of a request must give JSON keyed by property name. The number 7 set on
            // TargetpoolId is expected back as the JSON string "7", because GetString reads only
            // strings.
            var add = new F368017_Request { MenuId = MenuId, AuditAction = '1', TargetpoolName = "日志", TargetpoolType = '1', PtcontrolKind = '1', AccountLevel = '0', PoolStatus = '1', ValidFlag = '0', VerifyStatus = '1' };
            var review = new F368018_Request { MenuId = MenuId, AuditAction = '1', ActionIn = F368018_Request.ActionInType.Pass, TargetpoolId = 7 };

            Assert.Equal("日志", JsonDocument.Parse(add.ToString()).RootElement.GetProperty("TargetpoolName").GetString());
            Assert.Equal("7", JsonDocument.Parse(review.ToString()).RootElement.GetProperty("TargetpoolId").GetString());
        }

        [Fact]
        public void RequestForMissingPoolComesBackWithServerMessage()
        {
            // Both commands name a pool that does not exist. Delete must come back with IsError
            // set and the server's text in CustErrorMessage, and pass must carry the same text.
            var delete = Run(_Context.CmdManger.F368017_Command, new F368017_Request { MenuId = MenuId, ActionIn = 2, TargetpoolId = 999999, StockCodeClob = new List<F368017_Request.StockCodeClobInfo>() });
            var pass = Run(_Context.CmdManger.F368018_Command, new F368018_Request { MenuId = MenuId, ActionIn = F368018_Request.ActionInType.Pass, TargetpoolId = 999999 });

            Assert.True(delete.IsError);
            Assert.Equal("标的池[999999]不存在。", delete.CustErrorMessage);
            Assert.Equal(delete.CustErrorMessage, pass.CustErrorMessage);
        }
    }
}
