/*
 * Backs a window for reviewing one target pool: the caller sets TargetPoolInfo (and optionally
 * CallbackAction), then the Loaded command fills the pool-type and account-level dropdowns and
 * selects the entries that match the pool. Next it queries the account list for the pool's account
 * level, and AccountResult fills and preselects the account dropdown from the reply. Pass and
 * TurnDown share one review request built from TargetPoolInfo and Remark. IsCallback disables both
 * buttons while that request is pending, and CallbackAction reports the outcome to the caller.
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework;
using HSUF.Framework.Models;
using HSUF.Wpf.Core.Threading;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Command;
using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace PBOX.TargetPoolArg.ViewModels
{
    /// <summary>
    ///     页面参数对象
    /// </summary>
    public class WndParam
    {
        /// <summary>
        /// 0:修改，1：复制，2：送审
        /// </summary>
        public int Action { get; set; }

        public int MenuId { get; set; }
    }

    /// <summary>
    ///  账户信息数据
    /// </summary>
    public class AccountData
    {
        public string AccountId { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// 是否启用分部关联标的
        /// </summary>
        public string EnAssetProp { get; set; }
    }

    /// <summary>
    /// Callers must assign TargetPoolInfo before the Loaded command runs; without it, no dropdown
    /// selection is made and no account list is queried.
    /// </summary>
    public class TargetPoolReviewWndVM : ViewModelBase
    {
        /// <summary>
        /// Because IsCallback starts as true, Pass and TurnDown are enabled before any request has
        /// been sent.
        /// </summary>
        public TargetPoolReviewWndVM()
        {
            IsCallback = true;
        }

        /// <summary>
        /// 送审回调返回委托
        /// </summary>
        public Action<bool, TargetPoolInfo> CallbackAction { get; set; }

        #region ViewModelProperty

        /// <summary>
        ///     标的池信息
        /// </summary>
        public TargetPoolInfo TargetPoolInfo
        {
            get { return GetValue(() => TargetPoolInfo); }
            set { SetValue(() => TargetPoolInfo, value); }
        }

        /// <summary>
        ///     标的池类别
        /// </summary>
        public ObservableCollection<NameValue> TargetPoolTypeList
        {
            get { return GetValue(() => TargetPoolTypeList); }
            set { SetValue(() => TargetPoolTypeList, value); }
        }

        /// <summary>
        /// This is the selected item of TargetPoolTypeList, found in Loaded by comparing each
        /// entry's Value with the string form of TargetPoolInfo.TargetPoolType.
        /// </summary>
        public NameValue TargetPoolType
        {
            get { return GetValue(() => TargetPoolType); }
            set { SetValue(() => TargetPoolType, value); }
        }

        /// <summary>
        ///     账户层级
        /// </summary>
        public ObservableCollection<NameValue> TargetPoolLevelList
        {
            get { return GetValue(() => TargetPoolLevelList); }
            set { SetValue(() => TargetPoolLevelList, value); }
        }

        public NameValue TargetPoolLevel
        {
            get { return GetValue(() => TargetPoolLevel); }
            set { SetValue(() => TargetPoolLevel, value); }
        }

        /// <summary>
        ///     账户
        /// </summary>
        public ObservableCollection<NameValue> AccountInfoList
        {
            get { return GetValue(() => AccountInfoList); }
            set { SetValue(() => AccountInfoList, value); }
        }

        /// <summary>
        /// This is chosen in AccountResult as the entry whose Value equals
        /// TargetPoolInfo.AccountNo, or null if no entry matches.
        /// </summary>
        public NameValue AccountInfo
        {
            get { return GetValue(() => AccountInfo); }
            set { SetValue(() => AccountInfo, value); }
        }

        /// <summary>
        ///     标的池信息资产子类
        /// </summary>
        public ObservableCollection<TargetPoolAssetSubInfo> TargetPoolAssetSubList
        {
            get { return GetValue(() => TargetPoolAssetSubList); }
            set { SetValue(() => TargetPoolAssetSubList, value); }
        } //显示类

        /// <summary>
        /// This text is sent unchanged as the Remark field of the review request for both pass and
        /// turn-down.
        /// </summary>
        public string Remark //审核意见
        {
            get { return GetValue(() => Remark); }
            set { SetValue(() => Remark, value); }
        }

        /// <summary>
        /// 是否可操作
        /// </summary>
        public bool IsCallback
        {
            // This is the can-execute condition of PassCommand and TurnDownCommand. Verify clears
            // it before sending and sets it again when the reply arrives, so a second click cannot
            // start another request while one is in flight.
            get { return GetValue(() => IsCallback); }
            set { SetValue(() => IsCallback, value); }
        }

        /// <summary>
        ///     输入框校验错误标识
        /// </summary>
        public bool HasErrors
        {
            // Nothing in this class sets this flag; Verify only reads it, so its value comes from
            // whatever binds to it.
            get { return GetValue(() => HasErrors); }
            set { SetValue(() => HasErrors, value); }
        }

        /// <summary>
        ///     开始输入框校验标识
        /// </summary>
        public bool IsStartValidation
        {
            get { return GetValue(() => IsStartValidation); }
            set { SetValue(() => IsStartValidation, value); }
        }

        #endregion

        #region LoadedCommand（窗体加载完成事件命令）

        /// <summary>
        /// Any exception from Loaded is written to the log under "LoadedCommand" and never shown to
        /// the user. For example, if SingleOrDefault finds two matching entries, InitAccountList is
        /// never reached and the account list stays empty.
        /// </summary>
        public ICommand LoadedCommand => new RelayCommand(() =>
        {
            try
            {
                Loaded();
            }
            catch (Exception e)
            {
                UcfContext.LogError(e.Message, "LoadedCommand");
            }
        });

        /// <summary>
        ///     窗体加载完成
        /// </summary>
        private void Loaded()
        {
            //查询标的池类别下拉框集合
            TargetPoolTypeList = HsufContext.UfcDic.GetLightSysDictionaryByDictEntry("37053", _Context.DICT_FILTER_STR.Split(','));
            //查询账户层次下拉框集合
            TargetPoolLevelList = HsufContext.UfcDic.GetLightSysDictionaryByDictEntry("37018", _Context.DICT_FILTER_STR.Split(','));
            // SingleOrDefault gives null when no entry matches, or when TargetPoolInfo is null, so
            // the dropdown is left with no selection.
            TargetPoolType = TargetPoolTypeList?.SingleOrDefault(s => s.Value == TargetPoolInfo?.TargetPoolType.ToString());
            // The account level is converted to its string code through _Context.ToModel before
            // the comparison, because dictionary entry values are strings.
            TargetPoolLevel = TargetPoolLevelList?.SingleOrDefault(s => s.Value == (TargetPoolInfo == null ? null : _Context.ToModel<AccountLevelType, string>(TargetPoolInfo.AccountLevel)));
            InitAccountList();
        }


        //账户层次绑定同账户列表
        private void InitAccountList()
        {
            // Without a pool there is no account level to choose a query by, so the account list
            // is left unset.
            if (TargetPoolInfo == null)
                return;
            //初始化账户层次下拉框
            switch (TargetPoolInfo.AccountLevel)
            {
                // Each account level calls a different query command, and each reply goes to
                // AccountResult with the matching row type. A level that is not listed in this
                // switch sends no query, so AccountInfoList keeps its previous value.
                case AccountLevelType.TradeUnit: //交易单元(交易单元明细查询)
                    _Context.CmdManger.F360515_Command.Execute(new F360515_Request
                    {
                        BranchNo = _Context.BranchNo,
                        MenuId = _Context.MenuId,
                    }, AccountResult<F360515_Info>);
                    break;
                case AccountLevelType.InvestAccount: //投资账户(投资账户明细查询)
                    _Context.CmdManger.F360530_Command.Execute(new F360530_Request
                    {
                        BranchNo = _Context.BranchNo,
                        ActionIn = 0,
                        MenuId = _Context.MenuId,
                    }, AccountResult<F360530_Info>);
                    break;
                case AccountLevelType.Product: //产品(产品明细查询)
                    _Context.CmdManger.F360516_Command.Execute(new F360516_Request
                    {
                        BranchNo = _Context.BranchNo,
                        MenuId = _Context.MenuId,
                    }, AccountResult<F360516_Info>);
                    break;
                case AccountLevelType.ProductGroup: //产品归集(产品组明细查询)
                    _Context.CmdManger.F360604_Command.Execute(new F360604_Request
                    {
                        BranchNo = _Context.BranchNo,
                        ActionIn = 0,
                        MenuId = _Context.MenuId,
                    }, AccountResult<F360604_Info>);
                    break;
                case AccountLevelType.Company:
                    _Context.CmdManger.F120061_Command.Execute(new F120061_Request
                    {
                        BranchNo = _Context.BranchNo,
                        MenuId = _Context.MenuId,
                        ActionIn = 3
                    }, AccountResult<F120061_Info>);
                    break;
            }
        }

        /// <summary>
        /// 账户信息结果集
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="result"></param>
        private void AccountResult<T>(IWorkResult<ObservableCollection<T>> result)
        {
            // On a failed query the server's message is shown, and the existing list and selection
            // are left unchanged.
            if (result.IsError)
            {
                HsMessageBox.Show(result.CustErrorMessage);
                return;
            }
            try
            {
                // _Context.ToModels maps each returned row of type T to a NameValue. The whole
                // dropdown is replaced instead of updated in place.
                AccountInfoList = new ObservableCollection<NameValue>(result.Result == null ? null : _Context.ToModels<T, NameValue>(result.Result));
                // For example, if AccountNo is "1001" and exactly one mapped entry has Value
                // "1001", that entry is preselected. If two entries have that value, the exception
                // handler below shows the load-error message.
                AccountInfo = AccountInfoList?.SingleOrDefault(s => s.Value == TargetPoolInfo?.AccountNo);
            }
            catch (Exception e)
            {
                UcfContext.LogError(e.Message, "AccountResult");
                HsMessageBox.Show("加载账户列表异常！");
            }
        }

        #endregion
        #region PassCommand(通过事件命令)

        /// <summary>
        /// PassCommand and TurnDownCommand differ only in the ActionIn value they pass to Verify.
        /// </summary>
        public ICommand PassCommand => new RelayCommand(() =>
        {
            Verify(F368018_Request.ActionInType.Pass);
        }, () => IsCallback);

        #endregion
        #region TurnDownCommand(拒绝事件命令)

        public ICommand TurnDownCommand => new RelayCommand(() =>
        {
            Verify(F368018_Request.ActionInType.TurnDown);
        }, () => IsCallback);

        #endregion
        /// <summary>
        /// 标的池审核方法
        /// </summary>
        private void Verify(F368018_Request.ActionInType actionIn)
        {
            // IsStartValidation is raised before HasErrors is read, so that validation has begun
            // when the check is made. If HasErrors is true, nothing is sent and the buttons stay
            // enabled.
            IsStartValidation = true;
            if (HasErrors) return;
            IsCallback = false;
            // BranchNo here comes from the pool itself, not from _Context.BranchNo as in the
            // account queries. PoolStatus is sent as it is currently held in TargetPoolInfo.
            _Context.CmdManger.F368018_Command.Execute(new F368018_Request
            {
                ActionIn = actionIn,
                BranchNo = TargetPoolInfo.BranchNo,
                MenuId = _Context.MenuId,
                TargetpoolId = TargetPoolInfo.TargetPoolId,
                PoolStatus = TargetPoolInfo.PoolStatus,
                Remark = Remark,
            }, r =>
            {
                // The buttons are re-enabled before the error branch, so both success and failure
                // leave the window ready for another attempt.
                IsCallback = true;
                if (r.IsError)
                {
                    HsMessageBox.Show(r.CustErrorMessage);
                    // The first argument is r.IsError, so it is true here and false on the success
                    // path. Both paths pass the same TargetPoolInfo instance that was used to
                    // build the request.
                    CallbackAction?.Invoke(r.IsError, TargetPoolInfo);
                    return;
                }
                HsMessageBox.Show("操作成功！");
                CallbackAction?.Invoke(r.IsError, TargetPoolInfo);
            });
        }
    }
}
