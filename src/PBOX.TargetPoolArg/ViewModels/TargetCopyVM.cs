/*
 * Backs a dialog that copies target combinations from one source account to a set of target
 * accounts at the same branch. Loading fills a two-entry level list: product ("2") or trade unit
 * ("0"). Picking a level fetches the matching accounts into the source and target lists. Picking a
 * source narrows the targets to the source's branch and loads the source's combinations whose
 * PoolStatus is '0'. Commit sends one F368017 request per target and combination pair, each after
 * the previous reply. The dialog closes through the constructor's callback after the last success
 * or the first failure.
 */
using System;
using System.Linq;
using System.Windows.Input;
using HSUCF.WPF.Core;
using System.Collections.ObjectModel;
using PBOX.TargetPoolArg.Sdk.Request;
using PBOX.TargetPoolArg.Models;
using HSUCF.WPF.Controls;
using HSUF.Framework;
using PBOX.TargetPoolArg.Sdk.Model;
using Framework = HSUF.Framework;

namespace PBOX.TargetPoolArg.ViewModels
{
    /// <summary>
    /// 目标组合复制画面ViewModel
    /// </summary>
    class TargetCopyVM: HSUF.Framework.Core.Plugin.UfcViewModel
    {

        #region 变量

        /// <summary>
        /// Close callback from the constructor; called after the final successful copy or after the
        /// first failed request.
        /// </summary>
        private Action _ActionClose = null;
       
        public ObservableCollection<AcctInfo> SourceProdList
        {
            get { return GetValue<ObservableCollection<AcctInfo>>(() => this.SourceProdList); }
            set { SetValue<ObservableCollection<AcctInfo>>(() => this.SourceProdList, value); }
        }

        /// <summary>
        /// Unfiltered account list for the current level, kept apart from the bound SourceProdList.
        /// SourceProdSelectionChanged filters this field to rebuild TargetProdList, so earlier
        /// filtering never shrinks the candidate set.
        /// </summary>
        private ObservableCollection<AcctInfo> _SourceProdList;

        public AcctInfo SourceProdInfo
        {
            get { return GetValue<AcctInfo>(() => this.SourceProdInfo); }
            set { SetValue<AcctInfo>(() => this.SourceProdInfo, value); }
        }

        public ObservableCollection<AcctInfo> TargetProdList
        {
            get { return GetValue<ObservableCollection<AcctInfo>>(() => this.TargetProdList); }
            set
            {
                SetValue<ObservableCollection<AcctInfo>>(() => this.TargetProdList, value);

            }
        }

        /// <summary>
        /// The Value of each item here becomes the AccountNo of the copy requests, so each entry is
        /// one destination account.
        /// </summary>
        public ObservableCollection<AcctInfo> TargetProdInfo
        {
            get { return GetValue<ObservableCollection<AcctInfo>>(() => this.TargetProdInfo); }
            set { SetValue<ObservableCollection<AcctInfo>>(() => this.TargetProdInfo, value); }
        }

        /// <summary>
        /// 属性:原始组合列表
        /// </summary>
        public ObservableCollection<Framework.Models.NameValue> SourceTargetList
        {
            get { return GetValue<ObservableCollection<Framework.Models.NameValue>>(() => this.SourceTargetList); }
            set { SetValue<ObservableCollection<Framework.Models.NameValue>>(() => this.SourceTargetList, value); }
        }
        /// <summary>
        /// 属性:组合信息
        /// </summary>
        public ObservableCollection<Framework.Models.NameValue> SourceTargetInfo
        {
            // Each item's Value is parsed with Int32.Parse as a TargetpoolId at commit, so values
            // must be integer strings.
            get { return GetValue<ObservableCollection<Framework.Models.NameValue>>(() => this.SourceTargetInfo); }
            set { SetValue<ObservableCollection<Framework.Models.NameValue>>(() => this.SourceTargetInfo, value); }
        }
        /// <summary>
        /// 属性:组合标准列表
        /// </summary>
        public ObservableCollection<Framework.Models.NameValue> TargetPoolLevelList
        {
            get { return GetValue<ObservableCollection<Framework.Models.NameValue>>(() => this.TargetPoolLevelList); }
            set { SetValue<ObservableCollection<Framework.Models.NameValue>>(() => this.TargetPoolLevelList, value); }
        }

        /// <summary>
        /// 组合标准
        /// </summary>
        public Framework.Models.NameValue TargetPoolLevelItem { get { return GetValue(() => TargetPoolLevelItem); } set { SetValue(() => TargetPoolLevelItem, value); } }

        /// <summary>
        /// 标记：启动校验
        /// </summary>
        public bool IsStartValidation { get { return GetValue(() => IsStartValidation); } set { SetValue(() => IsStartValidation, value); } }
        /// <summary>
        /// 属性: HasErrors
        /// </summary>
        public bool HasErrors { get { return GetValue(() => HasErrors); } set { SetValue(() => HasErrors, value); } }



        public string SourceLable { get { return GetValue(() => SourceLable); } set { SetValue(() => SourceLable, value); } }
            

        public string TargetLable { get { return GetValue(() => TargetLable); } set { SetValue(() => TargetLable, value); } }

        private int curMenuId;
        /// <summary>
        /// Menu id from the constructor, sent as MenuId in every request this view model issues.
        /// </summary>
        public int CurMenuId
        {
            get { return curMenuId; }
            set { curMenuId = value; }
        }

        #endregion

        #region 命令
        /// <summary>
        /// Each getter builds a new RelayCommand on every read, so the commands hold no state of
        /// their own.
        /// </summary>
        public ICommand LoadedCommand
        {
            get { return new RelayCommand(() => Loaded()); }
        }
        public ICommand CommitCommand
        {
            get { return new RelayCommand(() => CommitFuc()); }
        }
        public ICommand SourceProdSelectionChangedCommand
        {
            get { return new RelayCommand(() => SourceProdSelectionChanged()); }
        }
        public ICommand TargetPoolLevelChangeCommand
        {
            get { return new RelayCommand(() => TargetPoolLevelChange()); }
        }

        #endregion

        #region 构造


        /// <summary>
        /// Creates the collections that InitData and CommitFuc use right away. SourceProdList and
        /// SourceTargetList stay unset until a level or a source is chosen.
        /// </summary>
        public TargetCopyVM(Action action,int AMenuId)
        {
            _ActionClose = action;
            SourceTargetInfo = new ObservableCollection<Framework.Models.NameValue>();
            TargetProdInfo = new ObservableCollection<AcctInfo>();
            TargetPoolLevelList = new ObservableCollection<Framework.Models.NameValue>();
            CurMenuId = AMenuId;
            
        }

        #endregion

        #region 函数

        /// <summary>
        /// 加载画面处理
        /// </summary>
        private void Loaded()
        {

            InitData();
        }

        private void CommitFuc()
        {
            IsStartValidation = true;
            // Setting IsStartValidation comes first, so the HasErrors value read here is the one
            // after validation starts. Any error stops the commit before a request is built.
            if (HasErrors) return;
            //获取送入后台的标的组合数组
            var arry = TargetProdInfo.Select(s => s.Value).ToArray();
            // SetCopyTargetReq reads index 0 of both arrays at once, so at least one target and
            // one combination must be chosen.
            var risk_array = SourceTargetInfo.Select(s => s.Value).ToArray();
            //提交标的组合复制请求
            int i = 0, j = 0;
            F368017_Request req = new F368017_Request();
            req.ActionIn = 5;
            req.VerifyStatus = '1';
            req.MenuId = CurMenuId;
            req.ValidFlag = '0';

            // The level value is a one-character string, so "2" becomes '2' and "0" becomes '0'.
            req.AccountLevel = Convert.ToChar(TargetPoolLevelItem?.Value);
            // SourceProdInfo is dereferenced here, so a source must be selected before commit.
            req.BranchNo = SourceProdInfo.BranchNo;
            // Starts the request chain; this call returns before any reply, and the rest of the
            // copy runs in callbacks.
            SetCopyTargetReq( i,  j,  arry,  risk_array,  req);
                //复制源组合等级下的所有标的组合至目标产品的配置
               
           
        }

        /// <summary>
        /// 产品代码发生变化时的处理
        /// </summary>
        private void SourceProdSelectionChanged()
        {
            //待选产品集合
            TargetProdList = new ObservableCollection<AcctInfo>(_SourceProdList.Where(s=>s.Value != SourceProdInfo?.Value&&s.BranchNo==SourceProdInfo?.BranchNo));

            // With no source selected, the query falls back to the current operator's branch.
            var BranchNo = SourceProdInfo == null ? HsufContext.CurrOpeartor.OperatorBranch : SourceProdInfo.BranchNo;

            //属性:源组合集合
            _Context.CmdManger.F368016_Command.Execute(new F368016_Request() { MenuId = CurMenuId, BranchNo = BranchNo }, wr => {
                if (!wr.IsError)
                {
                    // The result keeps only combinations owned by the chosen source account with
                    // PoolStatus '0', then maps them to name/value pairs for the list.
                    SourceTargetList = new ObservableCollection<Framework.Models.NameValue>(_Context.ToModels<F368016_Info, Framework.Models.NameValue>(wr.Result.Where(s => s.AccountNo == SourceProdInfo?.Value && s.PoolStatus == '0')));
                }
                else
                {
                    HsMessageBox.Show(wr.CustErrorMessage, true);
                }
            });
        }

        /// <summary>
        /// 组合等级发生变化时的处理
        /// </summary>
        private void TargetPoolLevelChange()
        {
            // Collects the fetched accounts inside the callback; a new list is made on each call,
            // so results from earlier level changes are not mixed in.
            ObservableCollection<AcctInfo> AccountInfoShowList_tmp = new ObservableCollection<AcctInfo>();

            // A cleared selection leaves the labels and lists as they were.
            if (TargetPoolLevelItem == null) return;

            // For the level named 产品 the labels read "源产品：" and "目标产品：".
            SourceLable = "源" + TargetPoolLevelItem.Name + "：";
            TargetLable = "目标" + TargetPoolLevelItem.Name + "：";
            // All three lists share one empty collection until the reply arrives, so accounts from
            // the previous level are not shown while the query runs.
            SourceProdList = TargetProdList = _SourceProdList = new ObservableCollection<AcctInfo>();

            switch (TargetPoolLevelItem.Value)
            {

                // Trade-unit level: the trade unit code becomes the account value, and units with
                // AssetProp "B" or PtunitStatus other than '0' are left out.
                case "0":
                    _Context.CmdManger.F360515_Command.Execute(new F360515_Request() { MenuId = CurMenuId, BranchNo = _Context.BranchNo },wr => {
                        if (!wr.IsError)
                        {
                            if (wr.Result.Count > 0)
                            {
                                foreach (var item in wr.Result.Where(s => s.PtunitStatus == '0' && s.AssetProp != "B"))
                                {
                                    AccountInfoShowList_tmp.Add(new AcctInfo() { Value = item.TradeUnit, Name = item.ClientName, BranchNo = item.BranchNo });
                                }
                                // Three separate copies are made so that filtering TargetProdList
                                // later leaves the source list and _SourceProdList intact.
                                SourceProdList = new ObservableCollection<AcctInfo>(AccountInfoShowList_tmp);
                                TargetProdList = new ObservableCollection<AcctInfo>(AccountInfoShowList_tmp);
                                _SourceProdList = new ObservableCollection<AcctInfo>(AccountInfoShowList_tmp);
                            }
                            else
                            {
                                HsMessageBox.Show("交易单元信息不存在！", true);
                            }
                        }
                        else
                        {
                            HsMessageBox.Show("获取交易单元信息失败！", true);
                            UcfContext.LogWarn("360515 功能异常！");
                        }
                    });
                    break;
                // Product level: only products with PtProdSubType '0' and ProductStatus '0' are
                // kept, and the product code becomes the account value. A level value other than
                // "0" or "2" issues no query and leaves the lists empty.
                case "2":
                    _Context.CmdManger.F360516_Command.Execute(new F360516_Request() { MenuId = CurMenuId,BranchNo = _Context.BranchNo }, wr => {
                        if (!wr.IsError)
                        {
                            if (wr.Result.Count > 0)
                            {
                                foreach (var item in wr.Result.Where(s=>s.PtProdSubType=='0'&&s.ProductStatus=='0') )  //产品类型为普通的产品
                                {
                                    AccountInfoShowList_tmp.Add(new AcctInfo() { Value = item.ProdCode, Name = item.ProductName,BranchNo = item.BranchNo });
                                }

                                SourceProdList = new ObservableCollection<AcctInfo>(AccountInfoShowList_tmp);
                                TargetProdList = new ObservableCollection<AcctInfo>(AccountInfoShowList_tmp);
                                _SourceProdList = new ObservableCollection<AcctInfo>(AccountInfoShowList_tmp);

                            }
                            else
                            {
                                HsMessageBox.Show("产品信息不存在！", true);
                            }
                        }
                        else
                        {
                            HsMessageBox.Show("获取产品信息失败！", true);
                            UcfContext.LogWarn("360516 功能异常！");
                        }
                    });
                    break;
            }
        }

        private void InitData()
        {
            // Entries are appended to the collection made in the constructor, so each run of
            // Loaded adds both entries again.
            TargetPoolLevelList.Add(new Framework.Models.NameValue() { Name = "产品", Value = "2" });
            TargetPoolLevelList.Add(new Framework.Models.NameValue() { Name = "交易单元", Value = "0" });
        }

        /// <summary>
        /// Walks every target × combination pair in order, one request at a time, reusing and
        /// changing the same req object. With targets [A,B] and combinations [10,20], the order is
        /// (A,10), (A,20), (B,10), (B,20).
        /// </summary>
        private void SetCopyTargetReq(int i, int j, string[] arry, string[] risk_array, F368017_Request req)
        {
            req.TargetpoolId =Int32.Parse(risk_array[j]);
            req.AccountNo = arry[i];
            _Context.CmdManger.F368017_Command.Execute(req, r => {
                if (!r.IsError)
                {
                    // On the last combination for a target, the chain either finishes, if this was
                    // the last target, or moves on to the next target.
                    if (j == risk_array.Length - 1)
                    {
                        if (i == arry.Length - 1)
                        {
                            HsMessageBox.Show("复制成功！");
                            _ActionClose();
                        }
                        else
                        {
                            i++;
                            // j is set to -1 so that the j + 1 passed next restarts the
                            // combinations at index 0 for the new target.
                            j = -1;
                            SetCopyTargetReq(i, j + 1, arry, risk_array, req);
                        }
                    }
                    else
                    {
                        SetCopyTargetReq(i, j + 1, arry, risk_array, req);
                    }
                }
                else
                {
                    // Stops at the first failure: the request is logged and the message shown
                    // before the dialog closes. Pairs already sent are not undone.
                    UcfContext.LogError(req.ToString(), string.Format("{0}.{1}", "TargetCopyVM", "SetCopyTargetReq"));
                    HsMessageBox.Show(r.CustErrorMessage);
                    _ActionClose();
                }
            });
        }

        #endregion

       
    }
}
