/*
 * Carries one row of target stock pool detail: name, pool type, a code field, market code, pool
 * status, update flag and visibility. The four string properties store the value and then raise a
 * change notification through the ObservableObject base. PoolCodeStatus, UpdateFlag and IsVisible
 * only store, so changing them raises no notification from this class.
 */
using HSUCF.WPF.Core;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    /// <summary>
    /// 该API获取目标股池的详细信息
    /// </summary>
    public class F360218_Info : ObservableObject
    {
        private string stock_name;
        /// <summary>
        /// 股票名称
        /// </summary>
        public string StockName
        {
            get { return stock_name; }
            set
            {
                stock_name = value;
                this.RaisePropertyChanged<string>(() => this.StockName);
            }
        }

        private string stock_type;
        /// <summary>
        /// 股池类型
        /// </summary>
        public string StockType
        {
            get { return stock_type; }
            set
            {
                stock_type = value;
                this.RaisePropertyChanged<string>(() => this.StockType);
            }
        }

        /// <summary>
        /// Stored exactly as assigned, with no trimming, parsing or format check, like every setter
        /// in this class.
        /// </summary>
        private string stock_code_reset;
        /// <summary>
        /// 股票代码PreName
        /// </summary>
        public string StockCodeReset
        {
            get { return stock_code_reset; }
            set
            {
                stock_code_reset = value;
                this.RaisePropertyChanged<string>(() => this.StockCodeReset);
            }
        }

        private string exchange_type;
        /// <summary>
        /// 市场代码
        /// </summary>
        public string ExchangeType
        {
            get { return exchange_type; }
            set
            {
                exchange_type = value;
                this.RaisePropertyChanged<string>(() => this.ExchangeType);
            }
        }

        /// <summary>
        /// Left unset, this char field holds '\0' and the two int fields below hold 0, so an
        /// unfilled value reads the same as one explicitly set to those defaults.
        /// </summary>
        private char pool_code_status;
        /// <summary>
        /// 目标股池状态
        /// </summary>
        public char PoolCodeStatus
        {
            get { return pool_code_status; }
            // Store only: unlike the string properties above, this setter makes no
            // RaisePropertyChanged call.
            set { pool_code_status = value; }
        }

        private int update_flag;
        /// <summary>
        /// 定期更新标志
        /// </summary>
        public int UpdateFlag
        {
            get { return update_flag; }
            set { update_flag = value; }
        }

        private int is_visible;
        /// <summary>
        /// 股池可视状态
        /// </summary>
        public int IsVisible
        {
            get { return is_visible; }
            set { is_visible = value; }
        }
    }
}
