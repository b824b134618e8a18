/*
 * Runs a WPF dialog that creates or edits a target pool, which is scoped to a trade unit, product
 * or company account and controlled either by asset categories or by a list of security codes.
 * Load runs InitUI, which fills the dictionaries, the account levels and the security cache. When
 * an existing pool is edited, it then copies that pool's F368016_Info into a BackDataStruct
 * snapshot and pushes the snapshot into the bound properties. SaveData checks the input and
 * compares it with the snapshot. It then sends one or more F368017 requests, splitting code lists
 * into chunks of at most 1000, and calls the close action once every chunk has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework;
using HSUF.Framework.Models.LocalStorage;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using PBOX.Domain.Models;
using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request;

namespace PBOX.TargetPoolArg.ViewModels
{
    /// <summary>
    /// View model behind the target pool add/edit window. Its state lives in bindable properties
    /// read and written through GetValue/SetValue, plus a few plain fields set only by the
    /// constructor. Callers must assign F368016_Info before the Load command runs if an existing
    /// pool should be shown, because BackDataProc reads it during InitUI.
    /// </summary>
    public class TargetPoolAddVM:UfcViewModel
    {
        #region 定义变量



        /// <summary>
        /// Callback supplied by the constructor. It is invoked after a successful save, or when an
        /// edit is saved without any change, so the owner can close the window.
        /// </summary>
        System.Action _ActionClose;
        Window _ThisWindow;
        /// <summary>
        /// Action code passed to the constructor. 0 makes SaveData send pool id 0 with status '1'
        /// and requires a start date not before today. 1 reuses the stored pool id and status,
        /// requires an end date not before today, and makes InitStockCodeList preload the stored
        /// codes. Any value above 0 also enables the unchanged-data checks and saved-account
        /// lookup.
        /// </summary>
        int _CurAction;
        int _CurMenuId;
        /// <summary>
        /// Verify flag from the constructor. When it is 1, deleted rows that came from the stored
        /// pool are hidden (IsVisible 1) instead of staying visible, and a hidden code can be
        /// revived by entering it again. InitUI also hides the state selector when the flag is
        /// above 0.
        /// </summary>
        int _IsVerify = 0;
        //保存标的池信息
        BackDataStruct _BackDataInfo;

        int _TabItemHeight;

        /// <summary>
        /// Captured when the view model is constructed. ImportExcel later uses it with Send to run
        /// flag resets and message boxes synchronously on the context of the thread that built this
        /// object.
        /// </summary>
        private SynchronizationContext _uiContext = SynchronizationContext.Current;
        #endregion

        #region 定义属性
        public Window ThisWindow
        {
            get { return _ThisWindow; }
            set { _ThisWindow = value; }
        }

        public int CurMenuId
        {
            get { return _CurMenuId; }
            set { _CurMenuId = value; }
        }


        public int CurAction
        {
            get { return _CurAction; }
            set { _CurAction = value; }
        }
        /// <summary>
        /// 审核标志
        /// </summary>
        private int FIsVerify
        {
            get { return _IsVerify; }
            set { _IsVerify = value; }
        }

        /// <summary>
        /// 是否是编辑状态,以此区分交易单元所在项的状态
        /// </summary>
        public bool IsUpdate
        {
            // Set by InitUI: true whenever the action is not 1, false for action 1.
            get { return GetValue<bool>(() => IsUpdate); }
            set { SetValue(() => IsUpdate, value); }
        }

        /// <summary>
        /// Raised around Excel import and export so the view can show that a long operation is
        /// running.
        /// </summary>
        public bool IsOverWork
        {
            get { return GetValue<bool>(() => IsOverWork); }
            set { SetValue(() => IsOverWork, value); }
        }

        /// <summary>
        /// 交易单元子信息--交易单元、产品、公司。
        /// </summary>
        public string LevelInfo
        {
            get { return GetValue<string>(() => LevelInfo); }
            set { SetValue(() => LevelInfo, value); }
        }
        /// <summary>
        /// 开始日期限定，即不能比此小。
        /// </summary>
        public DateTime MinBeginDate
        {
            // Set to today's date by the constructor as the lower bound for the start date picker;
            // SaveData repeats the same rule itself for action 0.
            get { return GetValue<DateTime>(() => MinBeginDate); }
            set { SetValue(() => MinBeginDate, value); }
        }
        /// <summary>
        /// 是否加载
        /// </summary>
        public bool IsPoolLoading
        {
            get { return GetValue<bool>(() => IsPoolLoading); }
            set { SetValue(() => IsPoolLoading, value); }
        }

        /// <summary>
        /// 加载内容
        /// </summary>
        public string PoolLoadContent
        {
            get { return GetValue<string>(() => PoolLoadContent); }
            set { SetValue(() => PoolLoadContent, value); }
        }

        /// <summary>
        /// 编辑状态
        /// </summary>
        public bool EditState
        {
            get { return GetValue<bool>(() => EditState); }
            set { SetValue(() => EditState, value); }
        }

        /// <summary>
        /// 策略标的池名称
        /// </summary>
        public string TargetPoolName
        {
            get { return GetValue<string>(() => TargetPoolName); }
            set { SetValue(() => TargetPoolName, value); }
        }

        /// <summary>
        /// 策略标的池信息数据
        /// </summary>
        BackDataStruct BackDataInfo
        {
            get { return _BackDataInfo; }
            set { _BackDataInfo = value; }
        }

        public bool HasSaveError
        {
            get { return GetValue<bool>(() => HasSaveError); }
            set { SetValue(() => HasSaveError, value); }
        }


        /// <summary>
        /// 下拉框状态
        /// </summary>
        public bool StateIsVisable
        {
            get { return GetValue<bool>(() => StateIsVisable); }
            set { SetValue(() => StateIsVisable, value); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartDate
        {
            get { return GetValue<DateTime?>(() => StartDate); }
            set { SetValue(() => StartDate, value); }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndDate
        {
            get { return GetValue<DateTime?>(() => EndDate); }
            set { SetValue(() => EndDate, value); }
        }

        /// <summary>
        /// 策略标的池类型
        /// </summary>
        public List<UfcDictionaryItem> TargetPoolTypeList
        {
            get { return GetValue<List<UfcDictionaryItem>>(() => TargetPoolTypeList); }
            set { SetValue(() => TargetPoolTypeList, value); }
        }
        /// <summary>
        /// 当前选择的PoolTypeList项
        /// </summary>
        public UfcDictionaryItem TargetPoolItem
        {
            get { return GetValue<UfcDictionaryItem>(() => TargetPoolItem); }
            set { SetValue(() => TargetPoolItem, value); }
        }
        public ObservableCollection<CheckDictItem> DictList_37044
        {
            get { return GetValue<ObservableCollection<CheckDictItem>>(() => DictList_37044); }
            set { SetValue(() => DictList_37044, value); }
        }
        public List<CheckDictItem> DictList_37052
        {
            get { return GetValue<List<CheckDictItem>>(() => DictList_37052); }
            set { SetValue(() => DictList_37052, value); }
        }
        public List<CheckDictItem> DictListShow_37052
        {
            get { return GetValue<List<CheckDictItem>>(() => DictListShow_37052); }
            set { SetValue(() => DictListShow_37052, value); }
        }

        /// <summary>
        /// 当前选择的DictList_37044项
        /// </summary>
        public CheckDictItem DataItem_37044
        {
            get { return GetValue<CheckDictItem>(() => DataItem_37044); }
            set { SetValue(() => DataItem_37044, value); }
        }

        public int TabItemHeight
        {
            get { return _TabItemHeight; }
            set { _TabItemHeight = value; }
        }

        /// <summary>
        /// 交易单元\产品\公司 选择
        /// </summary>
        public ObservableCollection<NameValue> TargetPoolLevelList
        {
            get { return GetValue<ObservableCollection<NameValue>>(() => TargetPoolLevelList); }
            set { SetValue(() => TargetPoolLevelList, value); }
        }
        /// <summary>
        /// 所选中TargetPoolLevelList项的参数
        /// </summary>
        public NameValue TargetPoolLevelItem
        {
            get { return GetValue<NameValue>(() => TargetPoolLevelItem); }
            set { SetValue(() => TargetPoolLevelItem, value); }
        }

        /// <summary>
        /// 账户数据集。根据TargetPoolLevelItem改变而变
        /// </summary>
        public ObservableCollection<AccountData> AccountInfoList
        {
            get { return GetValue<ObservableCollection<AccountData>>(() => AccountInfoList); }
            set { SetValue(() => AccountInfoList, value); }
        }
        /// <summary>
        /// InitAccountItem assigns this the same collection instance as AccountInfoList, so both
        /// properties always refer to the same items.
        /// </summary>
        public ObservableCollection<AccountData> AccountInfoShowList
        {
            get { return GetValue<ObservableCollection<AccountData>>(() => AccountInfoShowList); }
            set { SetValue(() => AccountInfoShowList, value); }
        }
        /// <summary>
        /// 当前选中的账户项
        /// </summary>
        public AccountData AccountItem
        {
            get { return GetValue<AccountData>(() => AccountItem); }
            set { SetValue(() => AccountItem, value); }
        }
        /// <summary>
        /// 管控科目
        /// </summary>
        public List<UfcDictionaryItem> ControlKindList
        {
            get { return GetValue<List<UfcDictionaryItem>>(() => ControlKindList); }
            set { SetValue(() => ControlKindList, value); }
        }
        public UfcDictionaryItem ControlKindItem
        {
            get { return GetValue<UfcDictionaryItem>(() => ControlKindItem); }
            set { SetValue(() => ControlKindItem, value); }
        }
        /// <summary>
        /// 当前管控科目标签项
        /// </summary>
        public int TabActiveIndex
        {
            get { return GetValue<int>(() => TabActiveIndex); }
            set { SetValue(() => TabActiveIndex, value); }
        }
        public DataGridHeadersVisibility AssetHeaderVisible
        {
            get { return GetValue<DataGridHeadersVisibility>(() => AssetHeaderVisible); }
            set { SetValue(() => AssetHeaderVisible, value); }
        }
        public string AssetSubCaption
        {
            get { return GetValue<string>(() => AssetSubCaption); }
            set { SetValue(() => AssetSubCaption, value); }
        }
        public bool AssetSubIsCheck
        {
            get { return GetValue<bool>(() => AssetSubIsCheck); }
            set { SetValue(() => AssetSubIsCheck, value); }
        }
        /// <summary>
        /// 交易所验证数据集，及证券代码验证数据集
        /// </summary>
        public ObservableCollection<F360218_Info> F360218_InfoList
        {
            get { return GetValue<ObservableCollection<F360218_Info>>(() => F360218_InfoList); }
            set { SetValue(() => F360218_InfoList, value); }
        }
       
        /// <summary>
        /// 证券代码信息
        /// </summary>
        public F360218_Info StockCodeInfo
        {
            get { return GetValue<F360218_Info>(() => StockCodeInfo); }
            set { SetValue(() => StockCodeInfo, value); }
        }
        public string CodeIndex
        {
            get { return GetValue<string>(() => CodeIndex); }
            set { SetValue(() => CodeIndex, value); }
        }
        /// <summary>
        /// 标的池证券代码信息数据集
        /// </summary>
        public ObservableCollection<F360218_Info> F112028_DataList
        {
            // Working set of codes in the pool. Rows carry UpdateFlag 1 when they came from the
            // stored pool and 0 when added in this session. PoolCodeStatus '3' marks a deleted
            // stored row that must still be sent on save. IsVisible 1 hides a row from the
            // displayed list.
            get { return GetValue<ObservableCollection<F360218_Info>>(() => F112028_DataList); }
            set { SetValue(() => F112028_DataList, value); }
        }
        /// <summary>
        /// 标的池证券代码信息显示数据集
        /// </summary>
        public ObservableCollection<F360218_Info> F112028_ShowList
        {
            get { return GetValue<ObservableCollection<F360218_Info>>(() => F112028_ShowList); }
            set { SetValue(() => F112028_ShowList, value); }
        }

        /// <summary>
        /// 数据临时缓存集：在删除时进行数据处理。通常不显示删除的记录
        /// </summary>
        public ObservableCollection<F360218_Info> F112028_TempList
        {
            // Reused buffer that RefreshShowData refills with the visible rows of
            // F112028_DataList; after the first refresh, F112028_ShowList points at this instance.
            get { return GetValue<ObservableCollection<F360218_Info>>(() => F112028_TempList); }
            set { SetValue(() => F112028_TempList, value); }
        }
        /// <summary>
        /// 查询条件项
        /// </summary>
        public F368016_Info F368016_Info
        {
            // Stored pool record supplied by the caller before Load. A null value leaves the form
            // with its defaults, because BackDataProc returns at once.
            get { return GetValue<F368016_Info>(() => F368016_Info); }
            set { SetValue(() => F368016_Info, value); }
        }

        #endregion

        #region 定义方法
        /// <summary>
        /// 根据已保存账户信息定位当前选择
        /// </summary>
        void InitAccountItem()
        {
            // Whatever level is chosen, the shown list shares the source collection. The saved
            // account id is only looked up when the action is above 0. A saved id that is not in
            // the list leaves AccountItem null. An empty list leaves AccountItem untouched.
            AccountInfoShowList = AccountInfoList;
            string sValue = "";
            if (_CurAction > 0)
            {
                sValue = _BackDataInfo.tpAccount;
            }
            if (AccountInfoList.Count > 0)
            {
                if (sValue != "")
                {
                    AccountItem = AccountInfoList.FirstOrDefault(x => x.AccountId == sValue);
                }
                else
                {
                    AccountItem = AccountInfoShowList[0];
                }
            }
        }

        /// <summary>
        /// 交易单元\产品\公司 选择变化处理
        /// </summary>
        private void TargetPoolLevelChange()
        {
            // Clears the account list and refills it from a different query for each level value:
            // "0", "2" and "4" are the three values that InitUI puts into TargetPoolLevelList.
            // Results arrive in the request callbacks, so InitAccountItem runs only after data has
            // been added.
            if (TargetPoolLevelItem == null)
            {
                return;
            }

            AccountInfoList.Clear();
            LevelInfo = TargetPoolLevelItem.Name + "：";
            var value = TargetPoolLevelItem.Value;

            //交易单元                                       
            if ("0" == value)
            {

                // Trade unit level. Rows with PtunitStatus '0' and an AssetProp other than "B" are
                // kept and ordered by TradeUnit. Because the filter runs before the count check, a
                // response in which no row passes the filter shows the "not found" message.
                _Context.CmdManger.F360515_Command.Execute(new F360515_Request { MenuId = CurMenuId, BranchNo = _Context.BranchNo },r=> {
                if (!r.IsError)
                {
                    var obj = new ObservableCollection<F360515_Info>(r.Result.Where(s => s.PtunitStatus == '0' && s.AssetProp != "B").OrderBy(x => x.TradeUnit));
                    if (obj.Count > 0)
                    {
                        foreach (var item in obj)
                        {
                            AccountInfoList.Add(new AccountData { AccountId = item.TradeUnit, AccountName = item.ClientName, EnAssetProp = item.AssetProp, BranchNo = item.BranchNo });
                        }

                        InitAccountItem();
                    }
                    else
                    {
                        HsMessageBox.Show("交易单元信息不存在。");
                    }


                }
                else
                {
                    HsMessageBox.Show("获取交易单元信息失败。");
                    UcfContext.LogWarn("360515 功能异常。");
                }
                });


            }
            else if ("2" == value)
            {


                _Context.CmdManger.F360516_Command.Execute(new F360516_Request { MenuId = CurMenuId, BranchNo = _Context.BranchNo},r=> {
                if (!r.IsError)
                {

                    if (r.Result.Count > 0)
                    {
                        // Product level. Only rows with sub type '0' and status '0' are added. The
                        // count check is made on the unfiltered result, so a response with rows
                        // that all fail the filter still calls InitAccountItem on an empty list
                        // and leaves the selection unchanged.
                        foreach (var item in r.Result.Where(s => s.PtProdSubType == '0' && s.ProductStatus == '0'))
                        {
                            AccountInfoList.Add(new AccountData { AccountId = item.ProdCode, AccountName = item.ProductName, EnAssetProp = "", BranchNo = item.BranchNo });
                        }

                        InitAccountItem();
                    }
                    else
                    {
                        HsMessageBox.Show("产品信息不存在。");
                    }

                }
                else
                {
                    HsMessageBox.Show("获取产品信息失败。");
                    UcfContext.LogWarn("360516 功能异常。");
                }
                });
                return;
            }
            else if ("4" == value)
            {

                // Company level. The query is keyed on the current operator's branch with ActionIn
                // 3, and each returned branch number becomes both the account id, as text, and the
                // BranchNo used later in the save request.
                _Context.CmdManger.F120061_Command.Execute(new F120061_Request { MenuId = CurMenuId, BranchNo = HSUF.Framework.HsufContext.CurrOpeartor.OperatorBranch, ActionIn = 3 },r=> {
              
                if (!r.IsError)
                {
                    if (r.Result.Count > 0)
                    {
                        foreach (var item in r.Result)
                        {
                            AccountInfoList.Add(new AccountData { AccountId = item.BranchNo.ToString(), AccountName = item.BranchName, BranchNo = item.BranchNo });
                        }

                        InitAccountItem();
                    }
                    else
                    {
                        HsMessageBox.Show("公司信息不存在。");
                    }

                }
                else
                {
                    HsMessageBox.Show("获取公司信息失败。");
                    UcfContext.LogWarn("368040 功能异常。");
                }
                });
            }



        }

        /// <summary> 
        /// 资产类别选择事件 
        /// </summary> 
        private void AssetTabActive()
        {
            //资产类别
            TabActiveIndex = 1;
        }
        /// <summary> 
        /// 股票选择事件 
        /// </summary> 
        private void StockTabActive()
        {
            //股票
            TabActiveIndex = 2;

        }
        /// <summary> 
        /// 管控科目变化
        /// </summary> 
        private void ControlKindChange()
        {
            // Control kind "0" switches to tab 1 (asset categories) and preselects the first entry
            // of DictList_37044. Kind "1" switches to tab 2 (security codes). InitUI keeps only
            // these two kinds in ControlKindList.
            if (ControlKindItem == null)
            {
                return;
            }

            var sValue = ControlKindItem.SubEntry;
            //资产类别
            if ("0" == sValue)
            {

                AssetTabActive();
                if (DictList_37044 != null && DictList_37044.Count > 0)
                {
                    DataItem_37044 = DictList_37044[0];
                }

            }
            else if ("1" == sValue)
            {

                StockTabActive();

            }


        }
        /// <summary> 
        /// 全选更新显示
        /// </summary> 
        private void IsSelectAllSubAsset(bool AFlag)
        {
            // Keeps the select-all button caption and its check state in step: true shows "取消全选"
            // and checks the box, false shows "全选" and clears it.
            if (AFlag)
            {
                AssetSubCaption = "取消全选";
                AssetSubIsCheck = true;

            }
            else
            {
                AssetSubCaption = "全选";
                AssetSubIsCheck = false;
            }
        }

        /// <summary> 
        /// 更改比例代码
        /// </summary> 
        private void AssetKindChangeAction()
        {
            // Rebuilds DictListShow_37052 from the chosen DictList_37044 entry. The filtered list
            // holds the same CheckDictItem objects as DictList_37052, so a check made in the shown
            // subset is kept when another category is chosen and is later read by
            // GetAssetKindInfo.
            if (DictList_37052 == null || DataItem_37044 == null)
            {
                return;
            }
            string sValue = DataItem_37044.DictItem.SubEntry;
            if ("0" == sValue)
            {
                // Category "0" keeps entries whose second character is '0', except "0T", which is
                // shown under category "4" instead.
                DictListShow_37052 = DictList_37052.Where(x => x.DictItem.SubEntry[1] == sValue[0] && x.DictItem.SubEntry != "0T").ToList();
            }
            else if ("3" == sValue) {
                // Categories "3", "4" and "5" do not follow the character rule; each one shows a
                // fixed set of sub entry codes, the same sets that GetAssetKindInfo maps back to
                // "3,", "4," and "5,".
                DictListShow_37052 = DictList_37052.Where(x => x.DictItem.SubEntry == "IF" || x.DictItem.SubEntry == "IC" || x.DictItem.SubEntry == "IH").ToList();
            }
            else if ("4" == sValue)
            {
                DictListShow_37052 = DictList_37052.Where(x => x.DictItem.SubEntry == "TF" || x.DictItem.SubEntry == "0T").ToList();
            }
            else if ("5" == sValue)
            {
                DictListShow_37052 = DictList_37052.Where(x => x.DictItem.SubEntry == "cu" || x.DictItem.SubEntry == "al" || x.DictItem.SubEntry == "zn" || x.DictItem.SubEntry == "pb" || x.DictItem.SubEntry == "ni" || x.DictItem.SubEntry == "sn" || x.DictItem.SubEntry == "au" || x.DictItem.SubEntry == "ag" || x.DictItem.SubEntry == "rb" || x.DictItem.SubEntry == "wr" || x.DictItem.SubEntry == "hc" || x.DictItem.SubEntry == "fu" || x.DictItem.SubEntry == "bu" || x.DictItem.SubEntry == "ru" || x.DictItem.SubEntry == "CF" || x.DictItem.SubEntry == "JR" || x.DictItem.SubEntry == "LR" || x.DictItem.SubEntry == "RI" || x.DictItem.SubEntry == "OI" || x.DictItem.SubEntry == "RM" || x.DictItem.SubEntry == "RS" || x.DictItem.SubEntry == "WH" || x.DictItem.SubEntry == "PM" || x.DictItem.SubEntry == "FG" || x.DictItem.SubEntry == "MA" || x.DictItem.SubEntry == "SF" || x.DictItem.SubEntry == "SM" || x.DictItem.SubEntry == "SR" || x.DictItem.SubEntry == "TA" || x.DictItem.SubEntry == "ZC" || x.DictItem.SubEntry == "0a" || x.DictItem.SubEntry == "0b" || x.DictItem.SubEntry == "0m" || x.DictItem.SubEntry == "0y" || x.DictItem.SubEntry == "0p" || x.DictItem.SubEntry == "0c" || x.DictItem.SubEntry == "cs" || x.DictItem.SubEntry == "jd" || x.DictItem.SubEntry == "fb" || x.DictItem.SubEntry == "bb" || x.DictItem.SubEntry == "0l" || x.DictItem.SubEntry == "0v" || x.DictItem.SubEntry == "CY" || x.DictItem.SubEntry == "AP" || x.DictItem.SubEntry == "pp" || x.DictItem.SubEntry == "0j" || x.DictItem.SubEntry == "jm" || x.DictItem.SubEntry == "0i").ToList();
            }
            else if ("1" == sValue || "2" == sValue)
            {
                // Categories "1" and "2" match on the second character of the sub entry. Every
                // other category matches on the first character, so category "6" shows "6a" and
                // "6b". Every sub entry reached here needs at least two characters.
                DictListShow_37052 = DictList_37052.Where(x => x.DictItem.SubEntry[1] == sValue[0]).ToList();
            }
            else
            {
                DictListShow_37052 = DictList_37052.Where(x => x.DictItem.SubEntry[0] == sValue[0]).ToList();
            }
            SetSubAssetHeadInfo();
        }

        /// <summary> 
        /// 设置是否全选
        /// </summary> 
        private void SetSubAssetHeadInfo()
        {
            // The header box counts as all-selected only when the shown list is non-empty and
            // every shown item is checked. An empty list, a partly checked list or a null list
            // resets the caption to "全选".
            if (DictListShow_37052 != null)
            {
                int ii = DictListShow_37052.Where(x => x.IsChecked).ToList().Count;
                if (ii == DictListShow_37052.Count)
                {
                    if (ii > 0)
                    {
                        IsSelectAllSubAsset(true);
                    }
                    else
                    {
                        IsSelectAllSubAsset(false);
                    }
                }
                else
                {
                    IsSelectAllSubAsset(false);
                }


            }
            else
            {
                IsSelectAllSubAsset(false);
            }
        }



        /// <summary> 
        /// 获取资产类别代码
        /// </summary> 
        string GetAssetKindInfo()
        {
            // Builds a comma-separated, de-duplicated list of category codes from every checked
            // sub entry in the full list, not only the shown one. Example: checked "6a", "6b" and
            // "IF" produce "6," and then a second "6," that is skipped, then "3,". The result
            // "6,3," has its trailing comma cut and becomes "6,3".
            string sTemp = "";
            string sTemp1 = "";
            if (DictList_37052 != null)
            {
                string value = "";

                foreach (var item in DictList_37052)
                {
                    value = item.DictItem.SubEntry;

                    if (item.IsChecked)
                    {
                        if ("6a,6b".Split(',').Contains(value))
                        {
                            sTemp1 = "6,";                       
                        }
                        else if ("7a,7b".Split(',').Contains(value))
                        {
                            sTemp1 = "7,";
                        }
                        else if ("8c,8d".Split(',').Contains(value))
                        {
                            sTemp1 = "8,";
                        }
                        else if (value=="IF" || value == "IC" || value == "IH")
                        {
                            sTemp1 = "3,";
                        }
                        else if (value == "TF" || value == "0T")
                        {
                            sTemp1 = "4,";
                        }
                        else if (value == "cu" || value == "al" || value == "zn" || value == "pb" || value == "ni" || value == "sn" || value == "au" || value == "ag" || value == "rb" || value == "wr" || value == "hc" || value == "fu" || value == "bu" || value == "ru" || value == "CF" || value == "JR" || value == "LR" || value == "RI" || value == "OI" || value == "RM" || value == "RS" || value == "WH" || value == "PM" || value == "FG" || value == "MA" || value == "SF" || value == "SM" || value == "SR" || value == "TA" || value == "ZC" || value == "0a" || value == "0b" || value == "0m" || value == "0y" || value == "0p" || value == "0c" || value == "cs" || value == "jd" || value == "fb" || value == "bb" || value == "0l" || value == "0v" || value == "pp" || value == "0j" || value == "jm" || value == "0i" || value == "CY" || value == "AP")
                        {
                            sTemp1 = "5,";
                        }
                        else
                        {
                            // Fallback for entries outside the fixed sets: the category is the
                            // entry's second character, so an entry ending in '2' adds "2,".
                            sTemp1 = item.DictItem.SubEntry[1] + ",";
                        }

                        // The duplicate test is a plain substring search on the string built so
                        // far.
                        if (sTemp.IndexOf(sTemp1) == -1)
                        {
                            sTemp += sTemp1;
                        }

                    }                  

                }
            }
            // Drops the trailing comma. With nothing checked the string stays empty, and the
            // length test also covers the single-character case.
            int ii = sTemp.Length;
            if (ii > 1)
            {
                return sTemp.Substring(0, ii - 1);
            }
            else
            {
                return sTemp;
            }
        }

        /// <summary> 
        /// 获取资产子类别信息
        /// </summary> 
        string GetAssetSubKindInfo()
        {
            // Joins the sub entry codes of every checked item in DictList_37052 with commas, in
            // list order, and drops the final comma. SaveData compares this string with the stored
            // detail string, so the order of the dictionary decides whether an edit counts as
            // unchanged.
            string sTemp = "";
            if (DictList_37052 != null)
            {
                foreach (var item in DictList_37052)
                {
                    if (item.IsChecked)
                    {
                        sTemp = sTemp + item.DictItem.SubEntry + ",";
                    }
                }
            }
            int ii = sTemp.Length;
            if (ii > 1)
            {
                return sTemp.Substring(0, ii - 1);
            }
            else
            {
                return sTemp;
            }
        }

        /// <summary> 
        /// 保存前判断当前数据与原始数据是否进行更改
        /// 如更改则返回0
        /// </summary> 
        int BeforeSaveData(int AStart, int AEnd)
        {
            // Returns 1 only when the trimmed name, both yyyyMMdd dates and the control kind all
            // equal the snapshot, and 0 at the first difference. It reads _BackDataInfo and
            // TargetPoolName, so it assumes BackDataProc has filled the snapshot and the name is
            // not null, which SaveData checks first.
            int iflag = 0;
            if (TargetPoolName.Trim() != _BackDataInfo.tpName)
            {
                return iflag;
            }

            if (AStart != _BackDataInfo.tpStart)
            {
                return iflag;
            }

            if (AEnd != _BackDataInfo.tpEnd)
            {
                return iflag;
            }
            if (ControlKindItem.SubEntry != _BackDataInfo.tpKind)
            {
                return iflag;
            }

            return 1;
        }

        /// <summary> 
        /// 比较证券代码信息数据 
        /// </summary> 
        int CompareClobList(ObservableCollection<F360218_Info> AList)
        {
            // Returns 1 only when the list has the same length as the stored code list and,
            // position by position, the code, status and visibility all match. The same codes in a
            // different order count as a change.
            int iflag = 0;
            if (AList.Count != _BackDataInfo.tpPtacctallowcodeClob.Count)
            {
                return iflag;
            }

            for (int i = 0; i < AList.Count; i++)
            {
                F368016_Info.StockCodeInfo item = _BackDataInfo.tpPtacctallowcodeClob[i];
              
                if (AList[i].StockCodeReset != item.StockCode || AList[i].PoolCodeStatus != item.PoolCodeStatus || AList[i].IsVisible != item.IsVisible)
                {
                    return iflag;
                }
            }
            


            return 1;
        }



        /// <summary> 
        /// 保存数据
        /// </summary> 
        private void SaveData()
        {
            // Any exception raised while building or sending the first request is caught below,
            // logged and shown; failures inside later callbacks are reported there.
            try
            {
                // The four null checks set HasSaveError without a message. Later validation
                // failures show a message, and the date checks also set the flag.
                HasSaveError = false;
                //装载临时数据判断
                if (TargetPoolName == null)
                {
                    HasSaveError = true;
                    return;
                }
                if (TargetPoolItem == null)
                {
                    HasSaveError = true;
                    return;
                }
                if (TargetPoolLevelItem == null)
                {
                    HasSaveError = true;
                    return;
                }
                if (ControlKindItem == null)
                {
                    HasSaveError = true;
                    return;
                }

                int TempPoolId = 0;
                // Dates are packed as yyyyMMdd integers, so comparing them compares calendar
                // order. The default end date 2099-12-31 becomes 2099*10000 + 12*100 + 31 =
                // 20991231. Both dates must have a value here.
                int iStart = StartDate.Value.Year * 10000 + StartDate.Value.Month * 100 + StartDate.Value.Day;
                int iEnd = EndDate.Value.Year * 10000 + EndDate.Value.Month * 100 + EndDate.Value.Day;
                if (iStart > iEnd)
                {
                    HsMessageBox.Show("开始日期不能比结束日期小。");
                    HasSaveError = true;
                    return;
                }
                var nowDate = DateTime.Now;
                int currentDate = nowDate.Year * 10000 + nowDate.Month * 100 + nowDate.Day;
                char cStatus = '\0';
                // For a new pool the id is 0 and the status '1'. An edit keeps the stored id and
                // status instead, and only checks that the end date has not already passed.
                if (_CurAction == 0)
                {
                    cStatus = '1';
                    TempPoolId = 0;
                    if (iStart < currentDate)
                    {
                        HsMessageBox.Show("开始日期不能比当前日期小。");
                        HasSaveError = true;
                        return;
                    }
                }
                else if (1 == _CurAction)
                {
                    cStatus = _BackDataInfo.tpPoolStatus;
                    TempPoolId = _BackDataInfo.tpPoolId;

                    if (iEnd < currentDate)
                    {
                        HsMessageBox.Show("结束日期不能比当前日期小。");
                        HasSaveError = true;
                        return;
                    }
                }


                // Each inner list is one chunk of codes to send in a single request.
                List<List<F368017_Request.StockCodeClobInfo>>
                  ClobList = new List<List<F368017_Request.StockCodeClobInfo>>();

                // Caps a chunk at 1000 codes, so 2500 sendable codes become three chunks of 1000,
                // 1000 and 500.
                const int MaxCount = 1000;


                string sEnAssetType = "";
                string sStockCodeInfo = "";
                // Kind "0" sends category strings and leaves ClobList empty. Any other kind sends
                // code chunks and leaves both category strings empty.
                string sTempControlKind = ControlKindItem.SubEntry;
                //资产类别
                if ("0" == sTempControlKind)
                {
                    sEnAssetType = GetAssetKindInfo();
                    sStockCodeInfo = GetAssetSubKindInfo();

                    // On an edit with unchanged header fields and the same detail string, the
                    // window closes without sending anything.
                    if (_CurAction > 0)
                    {
                        int iCheck = BeforeSaveData(iStart, iEnd);
                        if (iCheck > 0 && sStockCodeInfo == _BackDataInfo.tpEnPtassetTypeDetail)
                        {
                            _ActionClose();
                            return;

                        }

                    }

                    // This return leaves HasSaveError false, unlike the field checks above.
                    if (sStockCodeInfo.Length < 1)
                    {
                        HsMessageBox.Show("请设置资产类别信息。");
                        return;
                    }
                }
                else
                {
                    int iCount = 0;
                    int iSendCount = 0;
                    if (F112028_DataList != null && F112028_DataList.Count > 0)
                    {
                        //数据拆分，防止大数据上送
                        foreach (var item in F112028_DataList)
                        {
                            // When editing, stored rows that are still active ('1') are left out
                            // because the server already has them. In verify mode, stored rows
                            // that are shown are left out as well. Deleted stored rows ('3') and
                            // new rows are still sent.
                            if (_CurAction == 1 && item.UpdateFlag == 1)
                            {
                                if ('1' == item.PoolCodeStatus || (FIsVerify == 1 && item.IsVisible == 0))
                                {
                                    continue;
                                }
                            }
                            // Rows with status '0' are never sent.
                            if ('0' != item.PoolCodeStatus)
                            {
                                // A new chunk starts on the first sendable row and whenever the
                                // current chunk holds 1000 rows. For 2500 rows, rows 1, 1001 and
                                // 2001 each open a chunk, iSendCount ends at 3, and the last chunk
                                // holds 500.
                                if (iCount == 0 || iCount == MaxCount)
                                {
                                    List<F368017_Request.StockCodeClobInfo> T_List = new List<F368017_Request.StockCodeClobInfo>();
                                    ClobList.Add(T_List);
                                    iSendCount++;
                                    iCount = 0;
                                }
                                iCount++;
                                ClobList[iSendCount-1].Add(new F368017_Request.StockCodeClobInfo
                                {
                                    StockCode = item.StockCodeReset,
                                    ExchangeType = item.ExchangeType,
                                    PoolCodeStatus = item.PoolCodeStatus
                                });
                            }
                        }

                        // Checked over the whole list: if every row is a deleted one ('3'),
                        // nothing remains in the pool and the save is refused.
                        if (F112028_DataList.Where(x => x.PoolCodeStatus != '3').ToList().Count == 0)
                        {
                            HsMessageBox.Show("请设置控制代码信息。");
                            return;
                        }
                    }
                    else
                    {
                        HsMessageBox.Show("请设置控制代码信息。");
                        return;
                    }

                    // An edit closes without a request when the header matches the snapshot and
                    // the code list matches the stored one position by position.
                    if (_CurAction > 0)
                    {
                        int iCheck2 = BeforeSaveData(iStart, iEnd);
                        int iCheck3 = CompareClobList(F112028_DataList);
                        if (iCheck2 > 0 && iCheck3 > 0)
                        {
                            _ActionClose();
                            return;

                        }
                    }
                }
                // Guarantees that ClobList[0] exists, so asset-kind saves and code saves with
                // nothing new to send still issue the first request with an empty chunk.
                if (ClobList.Count < 1)
                {
                    ClobList.Add(new List<F368017_Request.StockCodeClobInfo>());
                }

                
                // The first request carries VerifyStatus '1' only when it is the only chunk. With
                // several chunks only the last one sent carries '1', and the first request uses
                // ValidFlag '0' while the follow-ups use '1'.
                char FValidFlag = '0';//有效标志
                char FVerifyStatus = '1';//审核状态。
                if (ClobList.Count > 1)
                {
                    FVerifyStatus = '0';
                }
                // The first request carries every header field and the first chunk. Its callback
                // sends the remaining chunks, and they carry only the pool id, status, kind and
                // their chunk.
                _Context.CmdManger.F368017_Command.Execute(new F368017_Request
                {
                    MenuId = _CurMenuId,
                    BranchNo = AccountItem.BranchNo,
                    ActionIn = _CurAction,
                    TargetpoolName = TargetPoolName,
                    TargetpoolId = TempPoolId,
                    ValidFlag = FValidFlag,
                    VerifyStatus = FVerifyStatus,//日志审核状态。
                    TargetpoolType = TargetPoolItem.SubEntry.ToCharArray()[0],
                    PtcontrolKind = ControlKindItem.SubEntry.ToCharArray()[0],
                    AccountNo = AccountItem.AccountId,
                    AccountLevel = TargetPoolLevelItem.Value.ToCharArray()[0],
                    BeginDate = iStart,
                    EndDate = iEnd,
                    PoolStatus = cStatus,
                    EnPtassetType = sEnAssetType,
                    EnPtassetTypeDetail = sStockCodeInfo,
                    StockCodeClob = ClobList[0]

                }, r =>
                 {
                         //后期处理变量
                          int iSendCount = 0; //已发送数量
                          // Counters local to this callback; iSuccCount starts at 1 because the
                          // first chunk has just succeeded.
                          int iSuccCount = 0; //发送成功
                          int FTempPoolId = 0;
                     if (r.IsError) {
                             HsMessageBox.Show(r.CustErrorMessage);
                         return;
                     }
                     iSendCount++;
                         // The follow-up chunks use the pool id returned by the first request, so
                         // a newly created pool gets them under the id the server assigned.
                         FTempPoolId = r.Result.TargetPoolId;
                     iSuccCount = 1;
                     if (iSendCount < ClobList.Count)
                     {

                         // Issues every remaining chunk in one loop without waiting for earlier
                         // replies. For three chunks, indexes 1 and 2 are sent with VerifyStatus
                         // '0' and then '1'.
                         while (iSendCount < ClobList.Count)
                         {
                             if (iSendCount + 1 == ClobList.Count)
                             {
                                 FVerifyStatus = '1';//审核状态。
                                 }else
                             {
                                 FVerifyStatus = '0';
                             }
                             // A per-iteration copy of the index for the error log, since
                             // iSendCount keeps changing after the request is issued.
                             int iIndex = iSendCount;
                             _Context.CmdManger.F368017_Command.Execute(new F368017_Request
                             {
                                 MenuId = CurMenuId,
                                 BranchNo = AccountItem.BranchNo,
                                 ActionIn = _CurAction,
                                 TargetpoolId= FTempPoolId,
                                 VerifyStatus= FVerifyStatus,
                                 ValidFlag= '1',//新开始的有效标志
                                 PoolStatus = cStatus,
                                 PtcontrolKind = ControlKindItem.SubEntry.ToCharArray()[0],
                                 StockCodeClob = ClobList[iSendCount]

                             }, rr =>
                             {
                                 if (!rr.IsError)
                                 {
                                     iSuccCount ++;
                                     // Success is reported, and the window closed, only when the
                                     // completion count reaches the number of chunks. A failed
                                     // chunk stops the count from reaching it, so the window stays
                                     // open.
                                     if (iSuccCount == ClobList.Count)
                                     {
                                         HsMessageBox.Show("保存成功。");
                                         _ActionClose();
                                     }
                                 }else
                                 {
                                     UcfContext.LogError("Index="+iIndex.ToString()+" ;"+rr.CustErrorMessage);
                                     HsMessageBox.Show(rr.CustErrorMessage);
                                 }
                             });
                             iSendCount++;
                         }
                         
                     }
                     else{
                         HsMessageBox.Show("保存成功。");
                         _ActionClose();
                     }

                 });

            }
            catch (Exception e)
            {
                // Missing dates or an empty control-kind sub entry end up here as exceptions.
                UcfContext.LogError("数据保存异常。" + e.Message);
                HsMessageBox.Show("保存异常:" + e.Message);
            }

        }




        /// <summary>
        /// 根据数据源刷新数据显示集
        /// </summary>
        private void RefreshShowData()
        {
            // The buffer is cleared and refilled in place, so after the first refresh
            // F112028_ShowList and F112028_TempList hold the same instance.
            F112028_TempList.Clear();
            foreach (var item in F112028_DataList)
            {
                if (item.IsVisible < 1)
                {
                    F112028_TempList.Add(item);
                }
            }

            // Setting null first makes the property pass through a different value before it is
            // set back to the same instance, so the grid rebinds to the refreshed contents.
            F112028_ShowList = null;
            F112028_ShowList = F112028_TempList;
        }
        /// <summary>
        /// 删除证券代码列表
        /// </summary>
        private void DeleteStockCodeList()
        {
            // Refuses when the list is empty or holds only deleted ('3') rows; otherwise asks once
            // for confirmation for the whole list.
            if (F112028_DataList.Count < 1 || F112028_DataList.Where(x => x.PoolCodeStatus != '3').ToList().Count == 0)
            {
                HsMessageBox.Show("当前没有数据可以删除。");
                return;
            }
            if (HsMessageBox.Show("是否删除以下数据", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Walks backwards because new rows are removed from the list during the loop.
                for (int i = F112028_DataList.Count - 1; i > -1; i--)
                {
                    // Stored rows are kept and marked '3', so SaveData sends them as deletions. In
                    // verify mode they are also hidden; otherwise they stay visible.
                    if (F112028_DataList[i].UpdateFlag > 0)
                    {
                        F112028_DataList[i].PoolCodeStatus = '3';

                        if (FIsVerify == 0)
                        {
                            F112028_DataList[i].IsVisible = 0;
                        }
                        else
                        {
                            F112028_DataList[i].IsVisible = 1;
                        }



                    }
                    else
                    {
                        // Rows added in this session (UpdateFlag 0) were never saved and are
                        // simply dropped.
                        F112028_DataList.Remove(F112028_DataList[i]);
                    }
                }
                RefreshShowData();
            }

        }

        /// <summary>
        /// 检查证券代码是否存在：并加载
        /// </summary>
        private void CheckStockCodeAction()
        {
            // Nothing happens until a code has been typed; the code and its exchange type must
            // both match an entry in the security cache.
            if (string.IsNullOrEmpty(StockCodeInfo?.StockCodeReset))
            {
                return;
            }

            var findData = F360218_InfoList.FirstOrDefault(x => StockCodeInfo?.StockCodeReset == x.StockCodeReset && StockCodeInfo?.ExchangeType == x.ExchangeType);
            if (findData == null)
            {
                HsMessageBox.Show("证券代码不存在，请重新输入。");
            }
            else
            {

                // Duplicates are detected by code plus exchange type, so the same code on another
                // exchange can still be added.
                var find360218_Info = F112028_DataList.FirstOrDefault(x => StockCodeInfo?.StockCodeReset == x.StockCodeReset && StockCodeInfo.ExchangeType == x.ExchangeType);

                if (find360218_Info != null)
                {
                    //被数据库删除的数据现象显示于其它界面
                    if (FIsVerify == 1)
                    {
                        // In verify mode a row that was deleted and hidden can be revived by
                        // entering it again. Its status stays '3'; only its visibility is reset.
                        if (find360218_Info.IsVisible == 0)
                        {
                            HsMessageBox.Show("证券代码: " + StockCodeInfo?.StockCodeReset + "市场:" + StockCodeInfo?.ExchangeType + " 已存在，请重新输入。");
                            return;
                        }
                        else
                        {
                            find360218_Info.IsVisible = 0;
                            RefreshShowData();
                        }

                    }
                    else
                    {
                        HsMessageBox.Show("证券代码: " + StockCodeInfo?.StockCodeReset + "市场:" + StockCodeInfo?.ExchangeType + " 已存在，请重新输入。");
                    }



                }
                else
                {
                    // The cache object itself is flagged and added, so F360218_InfoList and
                    // F112028_DataList share it and the flag changes show in both.
                    findData.PoolCodeStatus = '1';
                    findData.UpdateFlag = 0;
                    findData.IsVisible = 0;
                    F112028_DataList.Add(findData);
                    RefreshShowData();
                    CodeIndex = " ";
                }
            }

        }
        /// <summary> 
        /// 保存信息缓存
        /// </summary> 
        public void BackDataProc(F368016_Info obj)
        {
            // Copies the stored pool into the snapshot that BeforeSaveData and CompareClobList
            // later compare against, then loads the form from it. It must run after
            // TargetPoolTypeList, TargetPoolLevelList, ControlKindList and both DictList
            // collections are filled, which InitUI ensures.
            if (obj == null)
            {
                return;
            }
            //临时保存
            BackDataInfo = new BackDataStruct();
            BackDataInfo.tpPoolId = obj.TargetpoolId;
            BackDataInfo.tpName = obj.TargetpoolName;
            BackDataInfo.tpType = obj.TargetpoolType.ToString();
            BackDataInfo.tpLevel = obj.AccountLevel.ToString();
            BackDataInfo.tpAccount = obj.AccountNo;
            BackDataInfo.tpStart = obj.BeginDate;

            BackDataInfo.tpEnd = obj.EndDate;
            BackDataInfo.tpKind = obj.PtcontrolKind.ToString();

            BackDataInfo.tpEnPtassetType = obj.EnPtassetType;
            BackDataInfo.tpEnPtassetTypeDetail = obj.EnPtassetTypeDetail;
            BackDataInfo.tpPoolStatus = obj.PoolStatus;
            BackDataInfo.tpPtacctallowcodeClob = obj.PtAcctAllowCodeList;

            // Resets visibility on the stored code items so that CompareClobList compares against
            // 0 for every stored row.
            foreach (var item in BackDataInfo.tpPtacctallowcodeClob)
            {
                item.IsVisible = 0;
            }



            //装载数据

            TargetPoolName = BackDataInfo.tpName;

            TargetPoolItem = TargetPoolTypeList.FirstOrDefault(x => x.SubEntry == BackDataInfo.tpType);

            TargetPoolLevelItem = TargetPoolLevelList.FirstOrDefault(x => x.Value == BackDataInfo.tpLevel);
            // Starts the account query for the stored level; the saved account is selected later
            // by InitAccountItem when the reply arrives.
            TargetPoolLevelChange();
            LevelInfo = TargetPoolLevelItem.Name + "：";

            // Unpacks a yyyyMMdd integer: 20991231 / 10000 = 2099, (20991231 % 10000) / 100 = 1231
            // / 100 = 12, and 20991231 % 100 = 31.
            StartDate = new DateTime(obj.BeginDate / 10000, (obj.BeginDate % 10000) / 100, obj.BeginDate % 100);
            EndDate = new DateTime(obj.EndDate / 10000, (obj.EndDate % 10000) / 100, obj.EndDate % 100);

            ControlKindItem = ControlKindList.FirstOrDefault(x => x.SubEntry == BackDataInfo.tpKind);

            // For asset-kind pools the stored detail string is split by commas and each matching
            // sub entry is checked. The category to show is then inferred from the first code.
            string sValue = ControlKindItem.SubEntry;
            //资产类别
            if ("0" == sValue)
            {
                AssetTabActive();

                //更新SubList选择
                string[] TempList = BackDataInfo.tpEnPtassetTypeDetail.Split(',');

                foreach (var item in TempList)
                {
                    var t = DictList_37052.FirstOrDefault(x => item == x.DictItem.SubEntry);
                    if (t != null)
                    {
                        t.IsChecked = true;
                    }
                }

                if (TempList.Length > 0)
                {//探测归属
                    // The category is first looked up by the first character of the first stored
                    // code, so "6a" selects the "6" entry when DictList_37044 has one.
                    var TempStr = TempList[0].Substring(0, 1);
                    if ("0" == TempStr)
                    {
                        DataItem_37044 = DictList_37044.FirstOrDefault(x => TempStr == x.DictItem.SubEntry);
                    }
                    else
                    {
                        DataItem_37044 = DictList_37044.FirstOrDefault(x => TempStr == x.DictItem.SubEntry);
                    }
                    if (DataItem_37044 == null)
                    {
                        // Fallback when no category matches the first character. A code starting
                        // with '+' maps by its second character, and the loop keeps going after
                        // it. The fixed code sets map to "3", "4" or "5" and stop the loop.
                        foreach (var item in TempList)
                        {
                            if (item.ToArray().FirstOrDefault() == '+')
                            {
                                DataItem_37044 = DictList_37044.FirstOrDefault(x => item.ToArray().ElementAtOrDefault(1).ToString() == x.DictItem.SubEntry);
                            }
                            else if (item == "IF" || item == "IC" || item == "IH")
                            {
                                DataItem_37044 = DictList_37044.FirstOrDefault(x => "3" == x.DictItem.SubEntry);
                                break;
                            }
                            else if (item == "0T"||item=="TF")
                            {
                                DataItem_37044 = DictList_37044.FirstOrDefault(x => "4" == x.DictItem.SubEntry);
                                break;
                            }
                            else if (item == "cu" || item == "al" || item == "zn" || item == "pb" || item == "ni" || item == "sn" || item == "au" || item == "ag" || item == "rb" || item == "wr" || item == "hc" || item == "fu" || item == "bu" || item == "ru" || item == "CF" || item == "JR" || item == "LR" || item == "RI" || item == "OI" || item == "RM" || item == "RS" || item == "WH" || item == "PM" || item == "FG" || item == "MA" || item == "SF" || item == "SM" || item == "SR" || item == "TA" || item == "ZC" || item == "0a" || item == "0b" || item == "0m" || item == "0y" || item == "0p" || item == "0c" || item == "cs" || item == "jd" || item == "fb" || item == "bb" || item == "0l" || item == "0v" || item == "pp" || item == "0j" || item == "jm" || item == "0i"||item=="CY"||item=="AP")
                            {
                                DataItem_37044 = DictList_37044.FirstOrDefault(x => "5" == x.DictItem.SubEntry);
                                break;
                            }
                        }
                    }


                    AssetKindChangeAction();

                }
            }
            else if ("1" == sValue)
            {

                StockTabActive();

            }




        }

        /// <summary> 
        /// 初始化股票数据集
        /// </summary> 
        void InitStockCodeList()
        {
            // Creates the code collections only on the first call, then rebuilds the security
            // cache list from _Context.tmp_stockcache with fresh objects on every call.
            if (F360218_InfoList == null)
            {
                F360218_InfoList = new ObservableCollection<F360218_Info>();
            }
            if (F112028_TempList == null)
            {
                F112028_TempList = new ObservableCollection<F360218_Info>();
            }
            F360218_InfoList.Clear();

            if (F112028_DataList == null)
            {
                F112028_DataList = new ObservableCollection<F360218_Info>();
            }
            if (F112028_ShowList == null)
            {
                F112028_ShowList = new ObservableCollection<F360218_Info>();
            }



            try
            {
                foreach (var item in _Context.tmp_stockcache)
                {
                    F360218_InfoList.Add(new F360218_Info { StockCodeReset = item.StockCode, StockName = item.StockName, ExchangeType = item.ExchangeType,StockType=item.StockType });
                }

                // For action 1, each stored code found in the cache by code and exchange is
                // flagged as stored (UpdateFlag 1) with its stored status and added to the working
                // list. Stored codes missing from the cache are not shown.
                if (F360218_InfoList.Count > 0 && 1 == _CurAction)
                {
                    if (F368016_Info?.PtAcctAllowCodeList != null)
                    {
                        if (F368016_Info?.PtAcctAllowCodeList.Count > 0)
                        {
                            foreach (var item in F368016_Info?.PtAcctAllowCodeList)
                            {
                                var temp = F360218_InfoList.FirstOrDefault(x => x.StockCodeReset == item.StockCode && x.ExchangeType == item.ExchangeType);
                                if (temp != null)
                                {
                                    temp.PoolCodeStatus = item.PoolCodeStatus;
                                    temp.UpdateFlag = 1;
                                    F112028_DataList.Add(temp);
                                }
                            }
                        }

                    }

                }
                // The displayed list starts as the working list itself, so it includes hidden rows
                // until the first RefreshShowData.
                F112028_ShowList = F112028_DataList;
            }
            catch (Exception ex)
            {
                UcfContext.LogWarn("异常信息：" + ex.Message);
                HsMessageBox.Show(ex.Message);
            }

        }

        /// <summary> 
        /// 导入Excel 数据
        /// </summary> 
        void ImportExcel(object filename)
        {
            // Runs on the calling thread from ImportAction. A blank file name only resets the
            // loading flags through the captured UI context.
            bool bflag = false;
            if (string.IsNullOrWhiteSpace(filename.ToString()))
            {
                //表格为空状态，不进行加载
                _uiContext.Send(
            new System.Threading.SendOrPostCallback((e) =>
            {
                IsPoolLoading = false;
                EditState = false;
            }
            ), null);

                return;
            }
            ExcelHelper ex = new ExcelHelper(filename.ToString());
            // The helper reports problems through the message callback; a true out flag means the
            // import stops here without refreshing the list.
            DataTable dt = ex.ExcelToDataTable("", true, res => HsMessageBox.Show(res), out bflag);
            if (bflag)
            {
                return;
            }
            if (dt != null && dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i] != null)
                    {
                        try
                        {
                            // Only the "证券代码" column is read. Values that are empty after
                            // trimming, or not exactly 6 characters long, are skipped silently.
                            string TempCode = dt.Rows[i]["证券代码"].ToString().Trim();
                            if (TempCode == "" || TempCode.Length != 6)
                            {
                                continue;
                            }

                            // Matching uses only the code. When the cache holds the same code for
                            // several exchange types, the first one found is added, and a code
                            // already in the working list is not added again.
                            var find360218_Info = F360218_InfoList.FirstOrDefault(x => TempCode == x.StockCodeReset);
                            if (find360218_Info != null)
                            {
                                // A row that fails to read logs its index and flips the loading
                                // flags, but the loop carries on with the next row.
                                var find112028_Info = F112028_DataList.FirstOrDefault(x => TempCode == x.StockCodeReset);
                                if (find112028_Info == null)
                                {
                                    find360218_Info.PoolCodeStatus = '1';
                                    find360218_Info.UpdateFlag = 0;

                                    F112028_DataList.Add(find360218_Info);
                                }

                            }

                        }
                        catch (Exception ee)
                        {
                            UcfContext.LogError("第" + i + "行数据添加失败");
                            UcfContext.LogError(ee.Message);
                            IsPoolLoading = false;
                            EditState = true;
                        }

                    }
                }

            }
            else
            {
                _uiContext.Send(
                    new System.Threading.SendOrPostCallback((e) =>
                    {
                        HsMessageBox.Show("市场数据表格为空");
                    }
                    ), null);

                IsPoolLoading = false;
                EditState = true;
                return;
            }

            RefreshShowData();


        }



        /// <summary> 
        /// 批量导入证券代码选择列表
        /// </summary> 
        public void ImportAction()
        {
            // Lets the user pick one .xlsx or .xls file. The loading overlay is raised around a
            // synchronous ImportExcel call and always cleared afterwards; a cancelled dialog
            // changes nothing.
            string FileName = "";

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel(*.xlsx;*.xls)|*.xlsx;*.xls";
            if (ofd.ShowDialog() == true)
            {
                FileName = ofd.FileName;

                PoolLoadContent = "导入中……";
                IsPoolLoading = true;

                try
                {
                    // IsOverWork and EditState are restored on both the normal path and the catch
                    // path, so a failed import does not leave the form locked.
                    IsOverWork = true;
                    EditState = false;
                    ImportExcel(FileName);
                    IsOverWork = false;
                    EditState = true;
                }
                catch
                {
                    EditState = true;
                    IsOverWork = false;
                }
                IsPoolLoading = false;
            }




        }
        /// <summary> 
        /// 批量导出证券代码选择
        /// </summary> 
        void ExportExcel(Object o)
        {

            // The command parameter is expected to be the DataGrid to export; only the rows it
            // displays are written.
            if (o == null)
            {
                return;
            }
            if (F112028_ShowList == null)
            {
                HsMessageBox.Show("当前无数据导出。");
                return;
            }
            //获取当前时间
            string saveTime = System.DateTime.Now.ToString("yyyyMMdd_hhmmss");
            // The dialog proposes "标的池信息" plus a time stamp and only .xls output, and asks before
            // overwriting an existing file.
            var dialog = new SaveFileDialog();
            dialog.FileName = "标的池信息" + saveTime; //Default file name需要保存的文件名
            dialog.Filter = "Excel (*.XLS)|*.xls"; //Filter files by extension

            dialog.AddExtension = true;
            //检查文件是否存在
            dialog.OverwritePrompt = true;
            //如果给定文件名不存在，则对话框将警告用户。默认true
            dialog.CheckPathExists = true;
            // Process save file dialog box results

            if ((bool)dialog.ShowDialog())
            {
                // Two dictionary lists are passed to the export helper next to the grid; their
                // entry keys are used as given.
                List<UfcDictionaryItem>[] GValues = null;
                try
                {
                    IsOverWork = true;
                    EditState = false;

                    //根据表格显示的数据进行导出
                    GValues = new List<UfcDictionaryItem>[2] {
                    HsufContext.UfcDic.GetSysDictionaryByDictEntry("1206", _Context.DICT_FILTER_STR),
                    HsufContext.UfcDic.GetSysDictionaryByDictEntry("37028", _Context.DICT_FILTER_STR)
                     };

                    PoolLoadContent = "导出中……";
                    ExcelHelper dg = new ExcelHelper(dialog.FileName);
                    dg.DataGridToExcelByNPOI((DataGrid)o, dialog.FileName, GValues);
                    HsMessageBox.Show("导出成功!");
                    IsOverWork = false;
                    EditState = true;
                    GValues = null;
                }
                catch (Exception ee)
                {
                    HsMessageBox.Show("导出失败：" + ee.Message);
                    IsOverWork = false;
                    EditState = true;
                    GValues = null;
                }

            }

        }




        /// <summary> 
        /// 获取字典库所有数据
        /// </summary> 
        void GetDictList()
        {
            // Each dictionary is loaded only once, while its property is still null, so later
            // calls keep existing check states. All items start unchecked; the 37044 lookup passes
            // three extra filter arguments.
            if (DictList_37044 == null)
            {
                DictList_37044 = new ObservableCollection<CheckDictItem>();
                //读取相关字典
                var TempList_37044 = HsufContext.UfcDic.GetSysDictionaryByDictEntry("37044", _Context.DICT_FILTER_STR, "6", "7", "8");
                //先添加到列表
                foreach (var item in TempList_37044)
                {
                    DictList_37044.Add(new CheckDictItem { DictItem = item, DictPromptCaption = item.DictPrompt, IsChecked = false });
                }

            }


            if (DictList_37052 == null)
            {
                DictList_37052 = new List<CheckDictItem>();
                //读取相关字典
                var TempList_37052 = HsufContext.UfcDic.GetSysDictionaryByDictEntry("37052", _Context.DICT_FILTER_STR);
                //先添加到列表
                foreach (var item in TempList_37052)
                {
                    DictList_37052.Add(new CheckDictItem { DictItem = item, DictPromptCaption = item.DictPrompt, IsChecked = false });
                }

            }

        }

        /// <summary>
        /// Wraps a dictionary item with a check state for the category grids. Only IsChecked raises
        /// a change notification, so a caption changed after binding is not pushed to the view.
        /// </summary>
        public class CheckDictItem : ObservableObject
        {
            private bool isChecked;
            /// <summary>
            /// 读取数据缓存字典项
            /// </summary>
            public UfcDictionaryItem DictItem;
            /// <summary>
            /// 显示内容
            /// </summary>
            string _DictPromptCaption;

            public string DictPromptCaption
            {
                get
                {
                    return _DictPromptCaption;
                }
                set
                {
                    _DictPromptCaption = value;
                }
            }
            /// <summary>
            /// The check state is shared between DictList_37052 and DictListShow_37052 because both
            /// hold the same objects.
            /// </summary>
            public bool IsChecked
            {
                get
                { return isChecked; }
                set
                { isChecked = value; RaisePropertyChanged(() => IsChecked); }
            }
        }
        /// <summary>
        /// 交易单元账户对象
        /// </summary>
        public class AccountData
        {

            /// <summary>
            /// 账户或者对照关系编码
            /// </summary>
            public string AccountId { get; set; }
            /// <summary>
            /// 账户 或对照关系描述
            /// </summary>
            public string AccountName { get; set; }

            /// <summary>
            /// (账户)资产属性		
            /// </summary>
            public string EnAssetProp { get; set; }
            /// <summary>
            /// 营业部编号
            /// </summary>
            public int BranchNo { get; set; }
        }


        /// <summary>
        /// Snapshot of the pool as loaded, filled only by BackDataProc. The dates are yyyyMMdd
        /// integers, and the code list is the same list object as the loaded record's
        /// PtAcctAllowCodeList.
        /// </summary>
        private class BackDataStruct{
            //保存数据
            public int tpPoolId; //策略标的池编码
            public string tpName;//策略标的池名称
            public string tpType; //策略标的池类型
            public string tpLevel; //交易单元级别
            public string tpAccount;//交易账户描述(产品编码偿还平台账户“账户编码”)
            public int tpStart; //限制进行文本开始日期
            public int tpEnd; //限制进行文本结束日期
            public string tpKind; //管控科目
            public string tpEnPtassetType; //管控资产大类可进行文本的数据接收
            public string tpEnPtassetTypeDetail; //资产类别细类可进行文本的数据接收
            public char tpPoolStatus;//策略标的池状态:1、未生效，2、生效中，3、失效
            public string tpStockCodeInfo; //股票类数据
            public IList<F368016_Info.StockCodeInfo> tpPtacctallowcodeClob;
        }

        #endregion

        #region 定义命令
        /// <summary> 
        /// 正在交易单元选择处理
        /// </summary>               
        public ICommand TargetPoolLevelChangeCommand
        {
            get
            {
                // Each command getter returns a new RelayCommand on every read.
                return new RelayCommand(TargetPoolLevelChange);
            }
        }
        /// <summary> 
        /// 比例科目改变
        /// </summary> 
        public ICommand AssetKindChangeCommand
        {
            get
            {
                return new RelayCommand(AssetKindChangeAction);
            }
        }
        /// <summary> 
        /// 管控科目变化事件
        /// </summary> 
        public ICommand ControlKindChangeCommand
        {
            get
            {
                return new RelayCommand(ControlKindChange);
            }
        }
        /// <summary> 
        /// 数据表格中变更后，统一处理
        /// </summary> 
        public ICommand SelectSubAssetCommand
        {
            get
            {
                return new RelayCommand(SetSubAssetHeadInfo);
            }
        }
        /// <summary> 
        /// 检查证券代码是否正确，添加数据项
        /// </summary> 
        public ICommand CheckStockCode
        {
            get
            {
                return new RelayCommand(CheckStockCodeAction);
            }
        }
        /// <summary> 
        /// 清除所有数据
        /// </summary> 
        public ICommand DelAllCommand
        {
            get
            {
                return new RelayCommand(DeleteStockCodeList);
            }
        }
        /// <summary> 
        /// 清除单条记录
        /// </summary> 
        public ICommand DelDataCommand
        {
            get
            {
                // Deletes one row. Rows added in this session are removed outright. Stored rows
                // are marked '3' after confirmation so the deletion is sent on save. Outside
                // verify mode, a stored row already marked '3' cannot be deleted again and stays
                // visible.
                return new RelayCommand<F360218_Info>(o =>
                {
                    if (o.UpdateFlag > 0)
                    {

                        if (FIsVerify == 0)
                        {
                            if ('3' == o.PoolCodeStatus)
                            {
                                HsMessageBox.Show("当前数据不可删除。", "提示");
                                return;
                            }
                            if (HsMessageBox.Show("是否删除以下数据", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {

                                F112028_DataList.FirstOrDefault(x => x.StockCodeReset == o.StockCodeReset && x.ExchangeType == o.ExchangeType).PoolCodeStatus = '3';
                                if (FIsVerify != 0)
                                {
                                    F112028_DataList.FirstOrDefault(x => x.StockCodeReset == o.StockCodeReset && x.ExchangeType == o.ExchangeType).IsVisible = 1;
                                }

                            }

                        }
                        else
                        {

                            // In verify mode a stored row is marked '3' and hidden, which makes it
                            // revivable through CheckStockCodeAction.
                            if (HsMessageBox.Show("是否删除以下数据", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {

                                F112028_DataList.FirstOrDefault(x => x.StockCodeReset == o.StockCodeReset && x.ExchangeType == o.ExchangeType).PoolCodeStatus = '3';
                                F112028_DataList.FirstOrDefault(x => x.StockCodeReset == o.StockCodeReset && x.ExchangeType == o.ExchangeType).IsVisible = 1;

                            }
                        }


                    }
                    else
                    {
                        F112028_DataList.Remove(o);
                    }
                    RefreshShowData();

                });
            }
        }
        /// <summary> 
        /// 批量导入
        /// </summary> 
        public ICommand ImportCommand
        {
            get
            {
                // Wraps ImportAction so any exception thrown outside its own handlers is logged
                // and reported with a short message.
                return new RelayCommand(() =>
                {
                    try
                    {
                        ImportAction();
                    }
                    catch (Exception e)
                    {
                        HsMessageBox.Show("导入文件异常，详细信息去查看日志。");
                        UcfContext.LogError(e?.Message);
                    }

                });
            }
        }
        /// <summary> 
        /// 批量导出
        /// </summary> 
        public ICommand ExportCommand
        {
            get
            {
                return new RelayCommand<Object>(o =>
                {
                    ExportExcel(o);
                });
            }
        }
        /// <summary> 
        /// 全选
        /// </summary> 
        public ICommand SelectAllCommand
        {
            get
            {
                // Checks or clears only the items currently shown for the chosen category. Items
                // of other categories keep their state and still count in GetAssetKindInfo. An
                // empty or null shown list just clears the header box.
                return new RelayCommand<bool>(IsChecked =>
                {
                    if (DictListShow_37052 != null)
                    {
                        if (DictListShow_37052.Count < 1)
                        {
                            AssetSubIsCheck = false;
                            return;
                        }
                        DictListShow_37052.ToList().ForEach(b => b.IsChecked = IsChecked);
                    }
                    else
                    {
                        AssetSubIsCheck = false;
                        return;
                    }

                    if (IsChecked)
                    {
                        AssetSubCaption = "取消全选";
                    }
                    else
                    {
                        AssetSubCaption = "全选";
                    }
                });
            }
        }
        /// <summary> 
        /// 保存
        /// </summary> 
        public ICommand SaveCommand
        {
            get
            {
                return new RelayCommand(SaveData);
            }
        }

        /// <summary> 
        /// 加载事件
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                return new RelayCommand(Load);
            }
        }
        #endregion

        #region 定义方法过程
        /// <summary>
        /// 初始化界面
        /// </summary>
        void InitUI()
        {
            // Resets the view defaults. The start date starts at today and the end date at
            // 2099-12-31, which SaveData packs as 20991231.
            TabItemHeight = 0;
            TabActiveIndex = 0;
            AssetHeaderVisible = DataGridHeadersVisibility.Column;
            AssetSubCaption = "全选";
            StartDate = DateTime.Now;
            EndDate = new DateTime(2099, 12, 31);
            // A verify flag above 0 hides the state selector; 0 shows it.
            if (FIsVerify>0)
            {
                StateIsVisable = false;
            }
            else
            {
                StateIsVisable = true;
            }
            EditState = true;
            //编辑状态
            if (1 != _CurAction)
            {
                IsUpdate = true;
                LevelInfo = "交易单元：";
            }
            else
            {
                IsUpdate = false;
            }
            //策略类别
            if (TargetPoolTypeList == null)
            {
                TargetPoolTypeList = HsufContext.UfcDic.GetSysDictionaryByDictEntry("37053", _Context.DICT_FILTER_STR);
            }
            //交易单元\产品\公司 选择            
            if (TargetPoolLevelList == null)
            {
                // The three level values "0", "2" and "4" are the only values
                // TargetPoolLevelChange handles.
                TargetPoolLevelList = new ObservableCollection<NameValue>(){
                    new NameValue{Name="交易单元",Value="0",IsSelected=false},
                    new NameValue{Name="产品",Value="2",IsSelected=false},
                    new NameValue{Name="公司",Value="4",IsSelected=false},};
            }
            //管控科目
            if (ControlKindList == null)
            {
                var dictList = HsufContext.UfcDic.GetSysDictionaryByDictEntry("37054", _Context.DICT_FILTER_STR);
                // Only control kinds "0" and "1" are offered, matching the two tabs that
                // ControlKindChange switches between.
                ControlKindList = dictList.Where(x => "0" == x.SubEntry || "1" == x.SubEntry).ToList();

            }


            // A fresh account collection is created on every InitUI call, before any level change
            // adds to it.
            AccountInfoList = new ObservableCollection<AccountData>();

            // The order matters: BackDataProc reads the code cache, both dictionaries and the
            // lists set above, so it must run last.
            InitStockCodeList();
            GetDictList();
            BackDataProc(F368016_Info);

        }
        /// <summary>
        /// Stores the close callback, the action code, the menu id sent with every request and the
        /// verify flag. No data is loaded until the Load command runs.
        /// </summary>
        public TargetPoolAddVM(System.Action AAction, int Action, int AMenuId, int AIsVerify)
        {
            _ActionClose = AAction;
            _CurAction = Action;
            _CurMenuId = AMenuId;
            FIsVerify = AIsVerify;
            //限定开始时间不能比当前日期小
            MinBeginDate = DateTime.Today;

        }

        #endregion

        #region Load
        /// <summary>
        /// Runs the full initialisation from the view's Loaded event, not from the constructor.
        /// </summary>
        void Load()
        {
            //WCF数据加载会影响Loaded事件，所要把初始化方法放在WCF数据加载中，不然影响当前View显示。
            InitUI();
        }

        #endregion
    }
}
