/*
 * Defines choseItem, a plain name/content pair without change notification, and F360516_Info, a
 * product investor record that also carries a collection of those pairs. Each scalar property of
 * F360516_Info stores into its backing field and then raises a notification through the
 * ObservableObject base. ChoseItems is created lazily on first read, so readers get an empty
 * collection instead of null. Edits to a choseItem's own properties are not announced, so bindings
 * see only additions, removals and whole-collection replacement.
 */
using HSUF.Wpf.Core.Sdk;
using System.Collections.ObjectModel;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    /// <summary>
    /// A plain class: neither property raises a change event, so a view bound to ChoseName or
    /// ChoseContent will not see later assignments.
    /// </summary>
    public class choseItem
    {
        private string chose_name;
        public string ChoseName
        {
            get { return chose_name; }
            set { chose_name = value; }
        }

        private string chose_content;
        public string ChoseContent
        {
            get { return chose_content; }
            set { chose_content = value; }
        }
    }

    /// <summary>
    /// 该API获取产品投资者名称及信息
    /// </summary>
    public class F360516_Info : ObservableObject
    {
        /// <summary>
        /// ProdCode and the string properties below start null and are stored exactly as assigned,
        /// with no trimming or validation.
        /// </summary>
        private string prod_code;
        /// <summary>
        /// 产品代码
        /// </summary>
        public string ProdCode
        {
            get { return prod_code; }
            set
            {
                prod_code = value;
                this.RaisePropertyChanged<string>(() => this.ProdCode);
            }
        }

        private string product_name;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return product_name; }
            set
            {
                product_name = value;
                this.RaisePropertyChanged<string>(() => this.ProductName);
            }
        }

        private string product_type;
        /// <summary>
        /// 产品类别
        /// </summary>
        public string ProductType
        {
            get { return product_type; }
            set
            {
                product_type = value;
                this.RaisePropertyChanged<string>(() => this.ProductType);
            }
        }

        private string prod_manager;
        /// <summary>
        /// 投资经理
        /// </summary>
        public string ProdManager
        {
            get { return prod_manager; }
            set
            {
                prod_manager = value;
                this.RaisePropertyChanged<string>(() => this.ProdManager);
            }
        }

        private string prod_operator;
        /// <summary>
        /// 委托交易员
        /// </summary>
        public string ProdOperator
        {
            get { return prod_operator; }
            set
            {
                prod_operator = value;
                this.RaisePropertyChanged<string>(() => this.ProdOperator);
            }
        }

        private string company_name;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return company_name; }
            set
            {
                company_name = value;
                this.RaisePropertyChanged<string>(() => this.CompanyName);
            }
        }

        /// <summary>
        /// ProductStatus and PtProdSubType are single chars holding '\0' until assigned.
        /// </summary>
        private char product_status;
        /// <summary>
        /// 产品状态
        /// </summary>
        public char ProductStatus
        {
            get { return product_status; }
            set
            {
                product_status = value;
                this.RaisePropertyChanged<char>(() => this.ProductStatus);
            }
        }

        /// <summary>
        /// BeginDate, EndDate and OpenDate are plain ints with no date conversion or ordering
        /// check, so an EndDate earlier than BeginDate is stored as given.
        /// </summary>
        private int begin_date;
        /// <summary>
        /// 起始日
        /// </summary>
        public int BeginDate
        {
            get { return begin_date; }
            set
            {
                begin_date = value;
                this.RaisePropertyChanged<int>(() => this.BeginDate);
            }
        }

        private int end_date;
        /// <summary>
        /// 终止日
        /// </summary>
        public int EndDate
        {
            get { return end_date; }
            set
            {
                end_date = value;
                this.RaisePropertyChanged<int>(() => this.EndDate);
            }
        }

        /// <summary>
        /// The three doubles accept any value, including negative numbers or NaN, without a range
        /// check; binary floating point may not represent decimal amounts exactly.
        /// </summary>
        private double last_net_value;
        /// <summary>
        /// 最新净值
        /// </summary>
        public double LastNetValue
        {
            get { return last_net_value; }
            set
            {
                last_net_value = value;
                this.RaisePropertyChanged<double>(() => this.LastNetValue);
            }
        }

        private double start_balance;
        /// <summary>
        /// 产品起始金额
        /// </summary>
        public double StartBalance
        {
            get { return start_balance; }
            set
            {
                start_balance = value;
                this.RaisePropertyChanged<double>(() => this.StartBalance);
            }
        }

        private double start_share;
        /// <summary>
        /// 产品起始份数
        /// </summary>
        public double StartShare
        {
            get { return start_share; }
            set
            {
                start_share = value;
                this.RaisePropertyChanged<double>(() => this.StartShare);
            }
        }

        private string address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                this.RaisePropertyChanged<string>(() => this.Address);
            }
        }

        private string telephone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone
        {
            get { return telephone; }
            set
            {
                telephone = value;
                this.RaisePropertyChanged<string>(() => this.Telephone);
            }
        }

        private int open_date;
        /// <summary>
        /// 建立日期
        /// </summary>
        public int OpenDate
        {
            get { return open_date; }
            set
            {
                open_date = value;
                this.RaisePropertyChanged<int>(() => this.OpenDate);
            }
        }

        /// <summary>
        /// Both this class and F360515_Info declare their own BranchNo, Address, Telephone and
        /// OpenDate; the only shared base is ObservableObject, so a change to one copy does not
        /// carry over to the other.
        /// </summary>
        private int branch_no;
        /// <summary>
        /// 网点代码
        /// </summary>
        public int BranchNo
        {
            get { return branch_no; }
            set
            {
                branch_no = value;
                this.RaisePropertyChanged<int>(() => this.BranchNo);
            }
        }

        private char ptprod_sub_type;
        /// <summary>
        /// 产品子类
        /// </summary>
        public char PtProdSubType
        {
            get { return ptprod_sub_type; }
            set
            {
                ptprod_sub_type = value;
                this.RaisePropertyChanged<char>(() => this.PtProdSubType);
            }
        }
        //设置监控的子产品代码 begin
        private ObservableCollection<choseItem> chose_items;
        /// <summary>
        /// Reading never yields null. The first get after construction, or after the setter stored
        /// null, builds a new empty collection and keeps it. Example: after ChoseItems = null,
        /// reading ChoseItems.Count returns 0 from a fresh instance.
        /// </summary>
        public ObservableCollection<choseItem> ChoseItems
        {
            get
            {
                if (chose_items != null)
                {
                    return chose_items;
                }
                else
                {
                    // The assignment inside the return both caches and returns the new collection;
                    // creating it this way raises no change notification.
                    return chose_items = new ObservableCollection<choseItem>();
                }
            }
            set
            {
                // Null is accepted and announced, and the next read then replaces it with an empty
                // collection. Replacing the instance notifies bindings of ChoseItems itself, while
                // additions and removals inside the collection are reported by
                // ObservableCollection's own events.
                chose_items = value;
                this.RaisePropertyChanged<ObservableCollection<choseItem>>(() => this.ChoseItems);
            }
        }
        //设置监控的子产品代码 end
    }
}
