/*
 * Backs a screen that lists target-pool records, filters them in memory and shows them a page at a
 * time. PluginLoad tags cached stock names, builds the search lists through InitUI, then calls
 * RefreshData to fetch every record for the operator's branch. Three collections form a pipeline:
 * F368016_DataList holds all fetched rows, F368016_FilterList the rows left after
 * SearchTargetPoolData, and F368016_Show_DataList the page that PaginationData cuts from them. The
 * add, edit and copy dialogs are modal, and RefreshData runs after each closes. When it is given
 * an account number, RefreshData also moves to the page holding the matching record and selects
 * it. Changing the management level refills AccountInfoList from one of three requests, puts an
 * "all" entry with id "!" at its head and searches again.
 */
using HSUF.Framework;
using HSUF.Framework.Core.Page;
using HSUF.Framework.Models;
using HSUF.Framework.Models.LocalStorage;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Wpf.Core.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PBOX.TargetPoolArg.Sdk;
using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request;
using PBOX.TargetPoolArg.Sdk.Response;
using HSUF.Framework.Core.Plugin;
using PBOX.TargetPoolArg.Views;

namespace PBOX.TargetPoolArg.ViewModels
{
    /// <summary>
    /// 交易目标池设置view model
    /// </summary>
    public class TargetPoolSetVM : UfcViewModel
    {
        #region 属性和数据定义

        /// <summary>
        /// 记录总数
        /// </summary>
        public Int32 RecordCount
        {
            // Set by PaginationData from the paged list's total and by PaginationPositionNewItem
            // from the filtered list's count, so it counts filtered rows, not every fetched row.
            get
            {
                return GetValue(() => RecordCount);
            }
            set
            {
                SetValue(() => RecordCount, value);
            }
        }

        /// <summary>
        /// 最大页数
        /// </summary>
        public Int32 MaxPageCount
        {
            // PaginationData sets this to the ceiling of the record count over the page size, for
            // example 25 records at page size 10 give 3.
            get
            {
                return GetValue(() => MaxPageCount);
            }
            set
            {
                SetValue(() => MaxPageCount, value);
            }
        }

        /// <summary>
        /// 页大小
        /// </summary>
        public Int32 PageSize
        {
            // The constructor reads it from an application resource and falls back to 1.
            // PaginationPositionNewItem also replaces 0 with 1 before dividing by it.
            get
            {
                return GetValue(() => PageSize);
            }
            set
            {
                SetValue(() => PageSize, value);
            }
        }

        /// <summary>
        /// 当前页数
        /// </summary>
        public Int32 CurrentPageIndex
        {
            // PaginationPositionNewItem treats it as one-based: a record at index 0 gives page 1.
            // PaginationData keeps it no higher than MaxPageCount.
            get
            {
                return GetValue(() => CurrentPageIndex);
            }
            set
            {
                SetValue(() => CurrentPageIndex, value);
            }
        }

        /// <summary>
        /// 交易目标池查询类型
        /// </summary>
        public List<UfcDictionaryItem> TargetPoolTypeSearchList
        {
            // InitUI builds it once from dictionary entry "37053" and puts a "全部" item first. That
            // item's SubEntry "!" turns off the type filter in SearchTargetPoolData.
            get
            {
                return GetValue(() => TargetPoolTypeSearchList);
            }
            set
            {
                SetValue(() => TargetPoolTypeSearchList, value);
            }
        }

        /// <summary>
        /// 交易目标池查询选择项
        /// </summary>
        public UfcDictionaryItem TargetPoolSearchItem
        {
            // SearchTargetPoolData compares the first character of SubEntry with each record's
            // TargetpoolType. A SubEntry of "!" skips this filter.
            get
            {
                return GetValue(() => TargetPoolSearchItem);
            }
            set
            {
                SetValue(() => TargetPoolSearchItem, value);
            }
        }

        /// <summary>
        /// 管理级别查询条件
        /// </summary>
        public ObservableCollection<NameValue> LevelSearchList
        {
            // InitUI fills it with four fixed items. Value "!" means every level, and "0", "2" and
            // "4" choose which request LevelSearchChange uses to fill AccountInfoList.
            get
            {
                return GetValue(() => LevelSearchList);
            }
            set
            {
                SetValue(() => LevelSearchList, value);
            }
        }

        /// <summary>
        /// 管理级别查询选择项
        /// </summary>
        public NameValue LevelSearchItem
        {
            // Value has two uses: it picks the branch taken in LevelSearchChange, and its first
            // character is matched against each record's AccountLevel in SearchTargetPoolData.
            get
            {
                return GetValue(() => LevelSearchItem);
            }
            set
            {
                SetValue(() => LevelSearchItem, value);
            }
        }

        /// <summary>
        /// 相应账户Id查询
        /// </summary>
        public ObservableCollection<AccountData> AccountInfoList
        {
            // InitUI creates it empty. LevelSearchChange clears and refills it in its response
            // callbacks, then InitAccountItem inserts the "all" entry at index 0.
            get
            {
                return GetValue(() => AccountInfoList);
            }
            set
            {
                SetValue(() => AccountInfoList, value);
            }
        }

        /// <summary>
        /// 相应账户Id展示
        /// </summary>
        public ObservableCollection<AccountData> AccountInfoShowList
        {
            // InitAccountItem assigns AccountInfoList itself to this property, so afterwards both
            // names refer to the same collection.
            get
            {
                return GetValue(() => AccountInfoShowList);
            }
            set
            {
                SetValue(() => AccountInfoShowList, value);
            }
        }

        /// <summary>
        /// 交易单元或产品或公司查询选择项
        /// </summary>
        public AccountData AccountItem
        {
            // SearchTargetPoolData compares AccountId exactly with each record's AccountNo. An
            // AccountId of "!" turns off the account filter.
            get
            {
                return GetValue(() => AccountItem);
            }
            set
            {
                SetValue(() => AccountItem, value);
            }
        }

        /// <summary>
        /// 设施监控状态是否可见
        /// </summary>
        public bool StateIsVisable
        {
            // InitUI sets it to true, and it becomes false only when the config response has
            // CharConfig '1'. The add and edit dialogs receive 0 when it is true and 1 when it is
            // false.
            get
            {
                return GetValue(() => StateIsVisable);
            }
            set
            {
                SetValue(() => StateIsVisable, value);
            }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public ObservableCollection<F368016_Info> F368016_DataList
        {
            // Holds every row from the last successful load. RefreshData numbers the rows from 1
            // in load order before any filtering.
            get
            {
                return GetValue(() => F368016_DataList);
            }
            set
            {
                SetValue(() => F368016_DataList, value);
            }
        }

        /// <summary>
        /// 显示的数据源
        /// </summary>
        public ObservableCollection<F368016_Info> F368016_Show_DataList
        {
            // PaginationData assigns the PagedList itself here. RefreshData sets it to a new empty
            // collection before each reload.
            get
            {
                return GetValue(() => F368016_Show_DataList);
            }
            set
            {
                SetValue(() => F368016_Show_DataList, value);
            }
        }

        /// <summary>
        /// 过滤数据
        /// </summary>
        public ObservableCollection<F368016_Info> F368016_FilterList
        {
            // Starts as the same collection instance as F368016_DataList. Each filter that applies
            // replaces it with a new collection, so the full list is never narrowed in place.
            get
            {
                return GetValue(() => F368016_FilterList);
            }
            set
            {
                SetValue(() => F368016_FilterList, value);
            }
        }

        #endregion

        #region 构造方法

        public TargetPoolSetVM()
        {
            // TryFindResource returns null when the key is missing, and 1 is used then. The
            // unboxing cast needs the resource to be a boxed int.
            var psize = System.Windows.Application.Current.TryFindResource(PBOX_PAGESIZE_DEFAULT);
            PageSize = psize != null ? (int)psize : 1;
        }

        #endregion

        #region 命令定义

        /// <summary>
        /// 树形插件菜单的Command
        /// </summary>
        public ICommand PluginOpenedCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand. Unlike LoadedCommand, this
                // one has no can-execute check.
                return new RelayCommand(() =>
                {
                    PluginLoad();
                });
            }
        }

        /// <summary>
        /// 页面载入命令
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    PluginLoad();
                }, () =>
                {
                    // Loading can run only once a menu id other than -1 has been set, because
                    // every request carries MenuId.
                    return MenuId != -1;
                });
            }
        }

        /// <summary>
        /// 添加按钮
        /// </summary>
        public ICommand btnAddCommand
        {
            get
            {
                return new RelayCommand(AddButtom);
            }
        }

        /// <summary>
        ///  复制按钮
        /// </summary>
        public ICommand CopyCommand
        {
            get
            {
                return new RelayCommand(CopyFuc);
            }
        }

        /// <summary>
        ///  修改按钮
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                return new RelayCommand<F368016_Info>(o =>
                {
                    // Passes 1 as the first argument where AddButtom passes 0. The third argument
                    // uses the same mapping as AddButtom: StateIsVisable true gives 0, false gives
                    // 1.
                    var wnd = new TargetPoolAddWnd(1, MenuId, StateIsVisable == true ? 0 : 1);
                    wnd.DataContext.CastTo<TargetPoolAddVM>().ThisWindow = this.CurrentPlugin.PluginWindow;
                    wnd.Owner = this.CurrentPlugin.PluginWindow;
                    var VM = wnd.DataContext.CastTo<TargetPoolAddVM>();
                    // The record is handed to the dialog's view model before ShowDialog, so the
                    // dialog opens with it. The call blocks until the dialog closes.
                    VM.F368016_Info = o;
                    wnd.ShowDialog();
                    // When the dialog's account list exists, its current selections are passed on
                    // so the reload can move to the edited record. Otherwise blank keys reload
                    // without moving.
                    if (VM.AccountInfoList != null)
                    {
                        RefreshData(
                            Convert.ToChar(VM.TargetPoolLevelItem?.Value), 
                            VM.AccountItem?.AccountId, 
                            Convert.ToChar(VM.TargetPoolItem?.SubEntry), 
                            Convert.ToChar(VM.ControlKindItem?.SubEntry));
                    }
                    else
                    {
                        // A null account number makes RefreshData skip PaginationPositionNewItem,
                        // so the grid shows the current filter at the current page.
                        RefreshData(' ', null, ' ', ' ');
                    }
                });
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                return new RelayCommand<object>(DeleteData);
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return new RelayCommand<object>(CancelData);
            }
        }

        /// <summary>
        /// 管理级别查询框内容改变
        /// </summary>
        public ICommand LevelSearchChangeCommand
        {
            get
            {
                return new RelayCommand(LevelSearchChange);
            }
        }

        /// <summary>
        /// 交易目标池查询类型改变
        /// </summary>
        public ICommand TypeChangeCommand
        {
            get
            {
                return new RelayCommand(TypeChangeSearch);
            }
        }

        /// <summary>
        /// 交易单元查询框内容改变
        /// </summary>
        public ICommand AccountChangeCommand
        {
            get
            {
                return new RelayCommand(AccountItemChange);
            }
        }

        /// <summary>
        /// 页码改变
        /// </summary>
        public ICommand PageIndexChangeCommand
        {
            get
            {
                return new RelayCommand<object>(o =>
                {
                    // Cuts the last filtered list again at the new CurrentPageIndex. It neither
                    // filters again nor reloads.
                    PaginationData(F368016_FilterList);
                });
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        public ICommand SearchButtonClick
        {
            get
            {
                return new RelayCommand(SearchData);
            }
        }

        /// <summary>
        /// 表格加载
        /// </summary>
        public ICommand DataGridLoadedCommand
        {
            get
            {
                return new RelayCommand<Object>(obj =>
                {
                    // Stored for ScrollNewItemToFirst. Until this command runs, the field stays
                    // null and scrolling is skipped.
                    dataGrid = obj as HsDataGrid;
                });
            }
        }

        #endregion

        #region 命令方法

        /// <summary>
        /// 添加按钮
        /// </summary>
        private void AddButtom()
        {
            // Maps StateIsVisable to the dialog's third argument: 0 when true, 1 when false.
            var lx = 0;
            if (StateIsVisable == true)
            {
                lx = 0;
            }
            else
            {
                lx = 1;
            }
            var wnd = new TargetPoolAddWnd(0, MenuId, lx);
            var VM = wnd.DataContext.CastTo<TargetPoolAddVM>();
            wnd.Owner = this.CurrentPlugin.PluginWindow;
            wnd.ShowDialog();
            // All four selections are needed to find the new record after the reload. If any is
            // missing, the reload uses blank keys and does not move to a record.
            if (VM.TargetPoolLevelItem != null &&
                                        VM.AccountItem != null &&
                                        VM.TargetPoolItem != null &&
                                        VM.ControlKindItem != null)
            {
                RefreshData(
                    Convert.ToChar(VM.TargetPoolLevelItem?.Value), 
                    VM.AccountItem?.AccountId, 
                    Convert.ToChar(VM.TargetPoolItem?.SubEntry), 
                    Convert.ToChar(VM.ControlKindItem?.SubEntry));
            }
            else
            {
                RefreshData(' ', null, ' ', ' ');
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteData(object obj)
        {
            // A null command parameter returns before the confirmation prompt.
            if (obj == null)
            {
                return;
            }

            var question = HsMessageBox.Show("是否删除该数据", "提示", MessageBoxButton.YesNo);
            if (question == MessageBoxResult.Yes)
            {
                // The request carries an empty code list. Only the branch and the pool id taken
                // from the row identify the record.
                List<F368017_Request.StockCodeClobInfo> aList = new List<F368017_Request.StockCodeClobInfo>();
                try
                {
                    // Sends ActionIn 2 with ValidFlag '0' and VerifyStatus '1'. A failure reported
                    // in the response is shown from the callback, and an exception thrown by the
                    // call is shown by the catch.
                    _Context.CmdManger.F368017_Command.ExecuteSync(new F368017_Request()
                    {
                        BranchNo = (obj as F368016_Info).BranchNo,
                        MenuId = this.MenuId,
                        ActionIn = 2,
                        ValidFlag = '0',
                        VerifyStatus = '1',
                        TargetpoolId = (obj as F368016_Info).TargetpoolId,
                        StockCodeClob = aList
                    }, wr =>
                    {
                        if (!wr.IsError)
                        {
                            HsMessageBox.Show("删除数据成功。", true);
                            // After a delete, the reload uses blank keys because the deleted
                            // record cannot be found any more.
                            RefreshData(' ', null, ' ', ' ');
                            return;
                        }
                        HsMessageBox.Show(wr.CustErrorMessage, true);
                    });
                }
                catch (Exception ex)
                {
                    HsMessageBox.Show(ex.Message, true);
                }
            }
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        private void CancelData(object obj)
        {
            if (obj == null)
            {
                return;
            }
            // Cancel sends ActionIn 3 with PoolStatus '5', where delete sends ActionIn 2 with
            // VerifyStatus '1'. Both send ValidFlag '0' and an empty code list.
            List<F368017_Request.StockCodeClobInfo> aList = new List<F368017_Request.StockCodeClobInfo>();
            var question = HsMessageBox.Show("是否取消该数据", "提示", MessageBoxButton.YesNo);
            if (question == MessageBoxResult.Yes)
            {
                try
                {
                    _Context.CmdManger.F368017_Command.ExecuteSync(new F368017_Request()
                    {
                        BranchNo = (obj as F368016_Info).BranchNo,
                        MenuId = MenuId,
                        ActionIn = 3,
                        TargetpoolId = (obj as F368016_Info).TargetpoolId,
                        ValidFlag = '0',
                        PoolStatus = '5',
                        StockCodeClob = aList
                    }, wr =>
                    {
                        if (!wr.IsError)
                        {
                            HsMessageBox.Show("取消数据成功。", true);
                            // Reloads and moves to the cancelled record using its own level,
                            // account number, pool type and control kind.
                            RefreshData((obj as F368016_Info).AccountLevel, (obj as F368016_Info).AccountNo, (obj as F368016_Info).TargetpoolType, (obj as F368016_Info).PtcontrolKind);
                        }
                        else
                        {
                            HsMessageBox.Show(wr.CustErrorMessage, true);
                        }
                    });
                }
                catch (Exception ex)
                {
                    HsMessageBox.Show(ex.Message, true);
                }
            }
        }

        /// <summary>
        /// 初始化账户查询框的Item
        /// </summary>
        private void InitAccountItem()
        {
            // Put at index 0 so the "all" entry heads the list. Its AccountId "!" is the value
            // SearchTargetPoolData treats as no account filter.
            AccountInfoList.Insert(0, new AccountData()
            {
                AccountName="全部",
                AccountId="!",
                EnAssetProp=""
            });
            AccountInfoShowList = AccountInfoList;
            // After the insert the count is at least 1, so the "all" entry becomes the selection
            // and the account filter is cleared.
            if (AccountInfoList.Count > 0)
            {
                AccountItem = AccountInfoShowList[0];
            }
            // Filters the already loaded rows again with the new account selection. No reload
            // happens here.
            SearchData();
        }

        /// <summary>
        /// 管理级别查询框内容改变
        /// </summary>
        private void LevelSearchChange()
        {
            // A null level returns before the list is cleared, so the previous accounts remain.
            if (LevelSearchItem == null)
            {
                return;
            }
            // Cleared at once, but the requests below refill it later in their callbacks. For "!"
            // it is refilled immediately with only the "all" entry.
            AccountInfoList.Clear();
            switch (LevelSearchItem.Value)
            {
                case "0": //交易单元级
                    // Trade-unit level keeps units with PtunitStatus '0' and an AssetProp other
                    // than "B", sorted by TradeUnit.
                    _Context.CmdManger.F360515_Command.Execute(
                        new F360515_Request
                        {
                            MenuId = this.MenuId,
                            BranchNo = _Context.BranchNo
                        },
                        wr =>
                    {
                        if (!wr.IsError)
                        {
                            var AList = new ObservableCollection<F360515_Info>((from s in wr.Result where s.PtunitStatus == '0' && s.AssetProp != "B" select s).OrderBy(x => x.TradeUnit));
                            if (AList.Count > 0)
                            {
                                foreach (var item in AList)
                                {
                                    AccountInfoList.Add(new AccountData()
                                    {
                                        AccountId = item.TradeUnit,
                                        AccountName = item.ClientName,
                                        EnAssetProp = item.AssetProp
                                    });
                                }
                                InitAccountItem();
                            }
                            else
                            {
                                // When no unit passes the filter, InitAccountItem is not called.
                                // The list stays empty and AccountItem keeps its earlier value.
                                HsMessageBox.Show("交易单元信息不存在。", true);
                            }
                        }
                        else
                        {
                            HsMessageBox.Show("获取交易单元信息失败。", true);
                            UcfContext.LogWarn("360515 功能异常。");
                        }
                    });
                    break;
                case "2": //产品级
                    _Context.CmdManger.F360516_Command.Execute(
                        new F360516_Request()
                        {
                            MenuId = this.MenuId,
                            BranchNo = _Context.BranchNo
                        },
                        wr =>
                    {
                        if (!wr.IsError)
                        {
                            if (wr.Result.Count > 0)
                            {
                                // The Count check above runs on the unfiltered result. If no
                                // product passes the status filter, InitAccountItem still runs and
                                // the list holds only the "all" entry.
                                foreach (var item in from s in wr.Result where s.PtProdSubType == '0' && s.ProductStatus == '0' select s)
                                {
                                    AccountInfoList.Add(new AccountData()
                                    {
                                        AccountId = item.ProdCode,
                                        AccountName = item.ProductName,
                                        EnAssetProp = ""
                                    });
                                }
                                InitAccountItem();
                            }
                            else
                            {
                                HsMessageBox.Show("产品信息不存在。", true);
                            }
                        }
                        else
                        {
                            HsMessageBox.Show("获取产品信息失败。", true);
                            UcfContext.LogWarn("360516 功能异常。");
                        }
                    });
                    break;
                case "!":
                    // The "all" level sends no request. The just-cleared list ends up holding only
                    // the "all" entry.
                    InitAccountItem();
                    break;
                case "4": //公司级
                    // Company level asks with ActionIn 3 and stores each branch number as text in
                    // AccountId, so it can be compared with record AccountNo strings.
                    _Context.CmdManger.F120061_Command.Execute(
                        new F120061_Request
                        {
                            MenuId = MenuId,
                            BranchNo = _Context.BranchNo,
                            ActionIn = 3
                        },
                        wr =>
                    {
                        if (!wr.IsError)
                        {
                            if (wr.Result.Count > 0)
                            {
                                foreach (var item in wr.Result)
                                {
                                    AccountInfoList.Add(new AccountData()
                                    {
                                        AccountId = item.BranchNo.ToString(),
                                        AccountName = item.BranchName
                                    });
                                }
                                InitAccountItem();
                            }
                            else
                            {
                                HsMessageBox.Show("公司信息不存在。", true);
                            }
                        }
                        else
                        {
                            HsMessageBox.Show("获取公司信息失败。", true);
                            UcfContext.LogWarn("368040 功能异常。");
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// 交易目标池查询类型改变
        /// </summary>
        private void TypeChangeSearch()
        {
            // Pool-type changes only filter the loaded rows again, through SearchData.
            SearchData();
        }

        /// <summary>
        /// 交易单元查询框内容改变
        /// </summary>
        private void AccountItemChange()
        {
            // Account changes also only filter the loaded rows again, through SearchData.
            SearchData();
        }

        /// <summary>
        /// 数据分页
        /// </summary>
        private void PaginationData(ObservableCollection<F368016_Info> AList)
        {
            // With no list, the displayed page and the counters stay as they were.
            if (AList == null)
            {
                return;
            }

            // Ceiling of item count over page size, for example 25 items at size 10 give 3. The
            // next line steps back by at most one page, so with 20 items left, index 3 becomes 2.
            int? count = AList?.Count % PageSize == 0 ?
                AList?.Count / PageSize :
                AList?.Count / PageSize + 1;
            CurrentPageIndex = CurrentPageIndex > (int)count ? CurrentPageIndex - 1 : CurrentPageIndex;

            // The paged list is built from the filtered rows at the adjusted index and becomes the
            // displayed collection below.
            PagedList<F368016_Info> pagelist =
                new PagedList<F368016_Info>(AList, CurrentPageIndex, PageSize);

            RecordCount = pagelist.TotalCount;

            // Same ceiling as above, using the paged list's own sizes. CurrentPageIndex is then
            // clamped to the result.
            MaxPageCount = pagelist.TotalCount % PageSize != 0 ?
                (pagelist.TotalCount / pagelist.PageSize + 1) :
                pagelist.TotalCount / pagelist.PageSize;
            CurrentPageIndex = pagelist.PageIndex > MaxPageCount ?
                MaxPageCount : pagelist.PageIndex;
            F368016_Show_DataList = pagelist;
        }

        /// <summary>
        /// 程序内筛选数据
        /// </summary>
        private void SearchTargetPoolData(string AKey)
        {
            // Filters run in a fixed order: pool type, level, account, then keyword. Each one
            // narrows the result of the one before it.
            string sValue = "";

            // Always starts from the full fetched list, so earlier filter results never carry
            // over.
            F368016_FilterList = F368016_DataList;

            if (TargetPoolSearchItem != null)
            {
                sValue = TargetPoolSearchItem.SubEntry;
                F368016_FilterList = (sValue != "!") ?
                    new ObservableCollection<F368016_Info>(F368016_FilterList.Where(x => x.TargetpoolType == sValue[0]).ToList()) :
                    F368016_FilterList;
            }

            if (LevelSearchItem != null)
            {
                sValue = LevelSearchItem.Value;
                F368016_FilterList = (sValue != "!") ?
                    new ObservableCollection<F368016_Info>(F368016_FilterList.Where(x => x.AccountLevel == sValue[0]).ToList()) :
                    F368016_FilterList;
            }

            if (AccountItem!=null)
            {
                sValue = AccountItem.AccountId;
                F368016_FilterList = (sValue != "!") ?
                    new ObservableCollection<F368016_Info>(F368016_FilterList.Where(x => x.AccountNo == sValue).ToList()) :
                    F368016_FilterList;
            }

            // A null or empty keyword is skipped. Otherwise string.Contains matches TargetpoolName
            // as an ordinal, case-sensitive substring.
            if (AKey != null && AKey != "")
            {
                F368016_FilterList = new ObservableCollection<F368016_Info>(
                    F368016_FilterList.Where(x => (x.TargetpoolName.Contains(AKey))).ToList());
            }
        }

        /// <summary>
        /// 搜索按钮
        /// </summary>
        private void SearchData()
        {
            // With no loaded rows, neither filtering nor paging runs. After RefreshData the page
            // is empty, and RecordCount and MaxPageCount keep their earlier values.
            if (F368016_DataList != null && F368016_DataList.Count > 0)
            {
                SearchTargetPoolData(SearchKey);
                PaginationData(F368016_FilterList);
            }
        }

        /// <summary>
        /// 查询关键字
        /// </summary>
        public string SearchKey
        {
            get
            {
                return GetValue(() => SearchKey);
            }
            set
            {
                SetValue(() => SearchKey, value);
            }
        }

        /// <summary>
        /// 刷新页面
        /// </summary>
        private void RefreshData(char accountLevel, string accountNo, char targetType, char ptControlKind)
        {
            // Always asks for every record of the operator's branch. The four parameters are not
            // sent; they only locate a record after the load.
            _Context.CmdManger.F368016_Command.Execute(new F368016_Request
            {
                MenuId = MenuId,
                BranchNo = HsufContext.CurrOpeartor.OperatorBranch
            }, wr =>
            {
                if (!wr.IsError)
                {
                    // Emptied first so that a load with no rows leaves the grid empty.
                    F368016_Show_DataList = new ObservableCollection<F368016_Info>();
                    F368016_DataList = wr.Result;
                    int beginCount = 1;
                    if (F368016_DataList != null)
                    {
                        foreach (var item in F368016_DataList)
                        {
                            // Numbers count from 1 over the full list, so a filtered row keeps its
                            // position from the full list.
                            item.Number = beginCount++;
                        }
                    }
                    F368016_FilterList = F368016_DataList;
                    // Applies the current search selections and keyword, then pages the result.
                    SearchData();
                    // Moving to a record happens only when an account number was given. Blank-key
                    // reloads stay on the page that SearchData chose.
                    if (!string.IsNullOrWhiteSpace(accountNo))
                    {
                        PaginationPositionNewItem(F368016_FilterList, accountLevel, accountNo, targetType, ptControlKind);
                    }
                }
                else
                {
                    HsMessageBox.Show(wr.CustErrorMessage, true);
                }
            });
        }

        /// <summary>
        /// 分页
        /// </summary>
        private void PaginationPositionNewItem(ObservableCollection<F368016_Info> sourceInfoList, char accountLevel, string accountNo, char targetType, char ptControlKind)
        {
            if (sourceInfoList == null)
            {
                return;
            }

            // The first record matching all four keys is chosen. The search is in the filtered
            // list, so a record hidden by the current filters is not found.
            var posNewItem = sourceInfoList.FirstOrDefault(x => x.AccountNo.Equals(accountNo) && x.AccountLevel == accountLevel && x.TargetpoolType == targetType && x.PtcontrolKind == ptControlKind);
            if (posNewItem == null)
            {
                return;
            }

            int posIndex = sourceInfoList.IndexOf(posNewItem);
            RecordCount = sourceInfoList.Count;
            PageSize = PageSize == 0 ? 1 : PageSize;
            // One-based page of the found record, for example index 23 at page size 10 gives
            // (23+10)/10 = 3. Indexes 0 to 9 give page 1.
            CurrentPageIndex = (posIndex + PageSize) / PageSize;
            ScrollNewItemToFirst(posNewItem);
        }

        /// <summary>
        /// 数据滚动到第一行
        /// </summary>
        private void ScrollNewItemToFirst(F368016_Info newItem)
        {
            // Returns when the grid was never captured by DataGridLoadedCommand or shows no rows.
            if (dataGrid == null || dataGrid.Items == null || dataGrid.Items.Count < 1)
            {
                return;
            }

            // Scrolling to the last row first means the second ScrollIntoView moves up to the
            // selected row, bringing it in at the top of the view rather than the bottom.
            dataGrid.ScrollIntoView(dataGrid.Items[dataGrid.Items.Count - 1], dataGrid.Columns[0]);
            dataGrid.SelectedItem = newItem;
            dataGrid.ScrollIntoView(dataGrid.SelectedItem, dataGrid.Columns[0]);
        }
        #endregion

        #region 字段以及方法定义

        /// <summary>
        /// 数据gird
        /// </summary>
        private HsDataGrid dataGrid;

        /// <summary>
        /// 页大小默认值
        /// </summary>
        public const string PBOX_PAGESIZE_DEFAULT = "PboxPageSizeBase";

        /// <summary>
        /// 页面加载
        /// </summary>
        private void PluginLoad()
        {
            //缓存
            _Context.tmp_stockcache = HSUF.Wpf.Core.Application.AppRuntime.GetInstance<PBOX.Domain.Models.IStockInfoService>().QueryDataInfo(false, PBOX.Domain.Models.FinaceType.NoNeed, _Context._filters);
            // Suffixes are added only when no "S" or "G" stock name already contains "HK)". The
            // cached items are changed in place, so this check stops the suffix being added again
            // on each load.
            if (!_Context.tmp_stockcache.Where(s => s.ExchangeType == "S" || s.ExchangeType == "G").Where(x => x.StockName.Contains("HK)")).Any())
            {
                foreach (var item in _Context.tmp_stockcache.Where(s => s.ExchangeType == "S" || s.ExchangeType == "G"))
                {
                    // "G" items get "(沪HK)". Every other item in the "S"/"G" set, meaning "S"
                    // items, gets "(深HK)".
                    if (item.ExchangeType == "G")
                    {
                        item.StockName = item.StockName + "(沪HK)";
                    }
                    else
                    {
                        item.StockName = item.StockName + "(深HK)";
                    }
                }
            }

            //控件初始化
            InitUI();

            //界面刷新
            RefreshData(' ', null, ' ', ' ');
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitUI()
        {
            //目标池查询类型初始化
            if (TargetPoolTypeSearchList==null)
            {
                // Dictionary items matching _Context.DICT_FILTER_STR are left out of the type
                // list.
                var exclude = new[] { _Context.DICT_FILTER_STR };
                // Built only while the list is null, so repeated loads keep the existing list and
                // its selection.
                var list = HsufContext.UfcDic.GetSysDictionaryByDictEntry("37053", exclude); 
                list.Insert(0, new UfcDictionaryItem() { DictEntry = "37053", DictPrompt = "全部", SubEntry = "!" });
                TargetPoolTypeSearchList = list;
            }

            if (LevelSearchList==null)
            {
                LevelSearchList = new ObservableCollection<NameValue>
                {
                    new NameValue { Name = "全部", Value = "!", IsSelected = false },
                    new NameValue { Name = "交易单元", Value = "0", IsSelected = false },
                    new NameValue { Name = "产品", Value = "2", IsSelected = false },
                    new NameValue { Name = "公司", Value = "4", IsSelected = false }
                };
            }

            // Set to true before the asynchronous config request (ConfigNo 37006). An error
            // response leaves it true, and only CharConfig '1' sets it to false.
            StateIsVisable = true;
            _Context.CmdManger.F110145_Command.Execute(new F110145_Request
            {
                MenuId = MenuId,
                ConfigNo = 37006,
                BranchNo = HsufContext.CurrOpeartor.OperatorBranch
            }, wr =>
            {
                if (!wr.IsError)
                {
                    if ('1' == wr.Result.CharConfig)
                    {
                        StateIsVisable = false;
                    }
                }
                else
                {
                    HsMessageBox.Show(wr.CustErrorMessage, true);
                }
            });

            // Each load replaces the account list with a new empty one. AccountInfoShowList keeps
            // pointing at the old list until InitAccountItem runs again.
            AccountInfoList = new ObservableCollection<AccountData>();
        }

        /// <summary>
        /// 复制
        /// </summary>
        private void CopyFuc()
        {
            try
            {
                // The list is reloaded with blank keys after the copy dialog closes, whatever
                // happened in it. Failures are logged with this class and method name, and a
                // generic message is shown.
                var wnd = new TargetCopyWnd(MenuId);
                wnd.Owner = CurrentPlugin.PluginWindow;
                wnd.ShowDialog();
                RefreshData(' ', null, ' ', ' ');
            }
            catch (Exception e)
            {
                UcfContext.LogError(e?.Message, string.Format("{0}.{1}", nameof(TargetPoolSetVM), "CopyFuc"));
                System.Windows.MessageBox.Show("打开窗体异常!");
            }
        }
        #endregion

    }
}
