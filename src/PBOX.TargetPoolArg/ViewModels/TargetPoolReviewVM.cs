/*
 * View model for reviewing target-pool parameter entries. Each load sends an F368016 request for
 * the current operator's branch and this menu, replaces the list with the converted results and
 * numbers the rows. The user can open a modal review window for one row, or pass or turn down
 * every checked row in one F368018 batch request. The list reloads after each single review, after
 * each successful batch and on manual refresh. The constructor subscribes to the
 * "backlogPoolTarget" channel, and MsgHandle selects a grid row by id when a message arrives from
 * "backlogSrc".
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Wpf.Core.Threading;
using PBOX.TargetPoolArg.Models;
using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request;
using PBOX.TargetPoolArg.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PBOX.TargetPoolArg.ViewModels
{
    /// <summary>
    /// 股票池参数审核VM
    /// </summary>
    public class TargetPoolReviewVM : UfcViewModel, IHandle<string>
    {
        public TargetPoolReviewVM()
        {
            // Registers this instance so that messages on this channel reach MsgHandle.
            UcfContext.EventAggregator.Subscribe(this, "backlogPoolTarget");
        }

        #region 属性

        /// <summary>
        /// 全选控制
        /// </summary>
        public bool IsCheckedAll
        {
            // ReviewCheckedAll copies this value onto every row, and each load resets it to false.
            get { return GetValue(() => IsCheckedAll); }
            set { SetValue(() => IsCheckedAll, value); }
        }

        /// <summary>
        /// 股票池审核列表
        /// </summary>
        public ObservableCollection<TargetPoolInfo> TargetPoolReviewList
        {
            get { return GetValue(() => TargetPoolReviewList); }
            set { SetValue(() => TargetPoolReviewList, value); }
        }

        #endregion

        #region 命令

        /// <summary>
        /// 加载命令
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Each read of a command property builds a new RelayCommand.
                return new RelayCommand(() =>
                {
                    Loaded();
                });
            }
        }

        /// <summary>
        /// 审核命令
        /// </summary>
        public ICommand ReviewCommand
        {
            get
            {
                // The can-execute check keeps the command disabled until a row item is passed.
                return new RelayCommand<TargetPoolInfo>(
                    (item) =>
                    {
                        Review(item);
                    }, (item) => item != null);
            }
        }

        /// <summary>
        /// 刷新命令
        /// </summary>
        public ICommand ReloadDataCommand
        {
            get
            {
                // Refresh stays disabled while MenuId is -1.
                return new RelayCommand(() =>
                {
                    LoadReviewData();
                }, () => MenuId != -1);
            }
        }

        /// <summary>
        /// 审核options数据刷新事件
        /// </summary>
        public ICommand ReviewSourceUpdatedCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    ReviewSourceUpdated();
                });
            }
        }

        /// <summary>
        /// 批量全选
        /// </summary>
        public ICommand ReviewCheckedAllCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // A null list makes the comparison false, so select-all is disabled both when
                    // the list is null and when it is empty.
                    ReviewCheckedAll();
                }, () => TargetPoolReviewList?.Count > 0);
            }
        }

        /// <summary>
        /// 批量通过
        /// </summary>
        public ICommand BatchPassCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    BatchReview(F368018_Request.ActionInType.Pass);
                }, () =>
                {
                    // A batch action is enabled only when at least one row is checked.
                    if (TargetPoolReviewList?.Count > 0)
                        return TargetPoolReviewList.Any(s => s.IsChecked == true);
                    else
                        return false;
                });
            }
        }

        /// <summary>
        /// 批量驳回
        /// </summary>
        public ICommand BatchTurnDownCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    BatchReview(F368018_Request.ActionInType.TurnDown);
                }, () =>
                {
                    if (TargetPoolReviewList?.Count > 0)
                        return TargetPoolReviewList.Any(s => s.IsChecked == true);
                    else
                        return false;
                });
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 页面刚加载事件
        /// </summary>
        private void Loaded()
        {
            IsCheckedAll = false;
            // Copies this view's MenuId into the shared command manager before the first load.
            _Context.CmdManger.MenuId = MenuId;
            LoadReviewData();
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="info"></param>
        private void Review(TargetPoolInfo info)
        {
            try
            {
                // The window's callback runs ReviewResult and then closes the window, so the list
                // reloads whatever the review outcome.
                var wnd = new TargetPoolReviewWnd();
                wnd.dataContext.TargetPoolInfo = info;
                wnd.dataContext.CallbackAction = (error, item) =>
                {
                    ReviewResult(error, item);
                    wnd?.Close();
                };
                wnd.Owner = ((PluginBase)CurrentPlugin).PluginWindow;
                // ShowDialog blocks until the window closes.
                wnd.ShowDialog();
            }
            catch (Exception ex)
            {
                // A failure to build or show the window is logged and reported, and the list stays
                // unchanged.
                UcfContext.LogError(ex?.Message, "Review");
                HsMessageBox.Show("审核界面异常！", true);
            }
        }

        /// <summary>
        /// 审核结果
        /// </summary>
        /// <param name="isError"></param>
        /// <param name="obj"></param>
        private void ReviewResult(bool isError, TargetPoolInfo obj)
        {
            // Both arguments are ignored, and the list reloads after an error as well as after
            // success.
            LoadReviewData();
        }

        /// <summary>
        /// 加载审核数据
        /// </summary>
        private void LoadReviewData()
        {
            // Rows are numbered from 1 in the order the results come back. For example, three
            // results get the numbers 1, 2 and 3.
            int num = 1;
            // Clears select-all because the reloaded rows start unchecked.
            IsCheckedAll = false;
            _Context.CmdManger.F368016_Command.Execute(new F368016_Request
            {
                BranchNo = HSUF.Framework.HsufContext.CurrOpeartor.OperatorBranch,
                MenuId = MenuId,
                ActionIn = 1
            }, 
            (r) =>
            {
                // On error the existing list is kept and only the message is shown.
                if (r.IsError)
                {
                    HsMessageBox.Show(r.CustErrorMessage, true);
                }
                else
                {
                    try
                    {
                        // Replaces the whole collection, so any check marks from before the reload
                        // are lost.
                        TargetPoolReviewList = new ObservableCollection<TargetPoolInfo>(_Context.ToModels<F368016_Info, TargetPoolInfo>(r.Result));
                        foreach (var item in TargetPoolReviewList)
                        {
                            item.Number = num++;
                        }
                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogError(ex?.Message, "Execute");
                        HsMessageBox.Show("加载股票池审核数据异常！", true);
                    }
                }
            });
        }

        /// <summary>
        /// 审核options数据刷新
        /// </summary>
        private void ReviewSourceUpdated()
        {
        }

        /// <summary>
        /// 全选操作
        /// </summary>
        private void ReviewCheckedAll()
        {
            // An empty list returns early.
            if (TargetPoolReviewList?.Count == 0) return;
            foreach (var item in TargetPoolReviewList)
            {
                // Overwrites each row's checked state with the select-all value.
                item.IsChecked = IsCheckedAll;
            }
        }

        /// <summary>
        /// 批量审核操作
        /// </summary>
        /// <param name="type"></param>
        private void BatchReview(F368018_Request.ActionInType type)
        {
            // Only checked rows are converted into risk-index entries for the request.
            var checkedList = TargetPoolReviewList?.Where(s => s.IsChecked == true);
            IList<F368018_Request.PtRiskIndexClob> lst = checkedList == null ? null : _Context.ToModels<TargetPoolInfo, F368018_Request.PtRiskIndexClob>(checkedList);
            // Returns without sending anything when no row is checked.
            if (lst == null || (lst != null && lst.Count == 0)) return;
            string msg = type == F368018_Request.ActionInType.Pass ? "通过" : "驳回";
            // The user must confirm first, and answering No aborts the batch.
            MessageBoxResult result = HsMessageBox.Show(string.Format("确认批量{0}？", msg), "提示", MessageBoxButton.YesNo, true);
            if (result == MessageBoxResult.No) return;
            // Sends a single request flagged as a batch, carrying the chosen action and all the
            // converted entries.
            _Context.CmdManger.F368018_Command.Execute(new F368018_Request
            {
                MenuId = MenuId,
                ActionIn = type,
                BatchFlag = F368018_Request.BatchFlags.Batch,
                PtRiskIndexList = lst
            }, r =>
            {
                if (r.IsError)
                {
                    HsMessageBox.Show(r.CustErrorMessage, true);
                    return;
                }
                else
                {
                    // The list reloads only after a successful batch, while an error leaves the
                    // current rows and check marks in place.
                    HsMessageBox.Show("批量审核成功", true);
                    LoadReviewData();
                }
            });
        }

        #endregion

        #region 实现接口 IHandle<string>

        /// <summary>
        /// Handles messages delivered through the subscription made in the constructor.
        /// </summary>
        public void MsgHandle(string value, string srcHandleID = null)
        {
            // Acts only on messages tagged "backlogSrc" and treats the value as a TargetPoolId.
            if (srcHandleID == "backlogSrc")
            {
                int i = -1;
                // A failed parse sets i to 0, so the initial -1 never survives the call.
                int.TryParse(value, out i);
                // For example, the value "12" selects the row whose TargetPoolId is 12. An
                // unmatched id or a null list gives null, which clears the grid selection.
                var item = TargetPoolReviewList?.FirstOrDefault(p => p.TargetPoolId == i);
                (CurrentPlugin as TargetPoolReviewView).dataGrid.SelectedItem = item;
            }
        }

        #endregion
    }
}
