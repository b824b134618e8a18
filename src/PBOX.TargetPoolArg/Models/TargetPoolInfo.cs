using System.Collections.Generic;
using HSUCF.WPF.Core;
using PBOX.TargetPoolArg.Core.Models;

namespace PBOX.TargetPoolArg.Models
{
    /// <summary>
    /// 标的池信息
    /// </summary>
    public class TargetPoolInfo : ObservableObject, ICheckModel
    {
        private bool isChecked;

        /// <summary>
        /// 序号
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 标的池编号
        /// </summary>
        public int TargetPoolId { get; set; }

        /// <summary>
        /// 标的池名称
        /// </summary>
        public string TargetPoolName { get; set; }

        /// <summary>
        /// 标的池类型
        /// </summary>
        public char TargetPoolType { get; set; }

        /// <summary>
        /// 账户编号
        /// </summary>
        public string AccountNo { get; set; }

        /// <summary>
        /// 账户级别
        /// </summary>
        public AccountLevelType AccountLevel { get; set; }

        /// <summary>
        /// 营业部号
        /// </summary>
        public int BranchNo { get; set; }

        /// <summary>
        /// 标的池状态
        /// </summary>
        public char PoolStatus { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        /// 管控类型
        /// </summary>
        public ControlType PtControlKind { get; set; }

        /// <summary>
        /// 证券代码，逗号分隔
        /// </summary>
        public string EnStockCode { get; set; }

        /// <summary>
        /// 资产类别明细
        /// </summary>
        public IList<TargetPoolAssetSubInfo> AssetTypeDetail { get; set; }

        /// <summary>
        /// 允许的证券代码列表
        /// </summary>
        public IList<AllowStockCodeInfo> AllowStockCodeList { get; set; }

        /// <summary>
        /// 证券代码实体
        /// </summary>
        public class AllowStockCodeInfo
        {
            /// <summary>
            /// 证券代码
            /// </summary>
            public string StockCode { get; set; }

            /// <summary>
            /// 交易所类别
            /// </summary>
            public string ExchangeType { get; set; }

            /// <summary>
            /// 代码状态
            /// </summary>
            public char PoolCodeStatus { get; set; }
        }
    }
}
