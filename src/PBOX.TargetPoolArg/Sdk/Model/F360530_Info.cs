/*
 * Holds one investment account record as a bindable object: fourteen private fields back fourteen
 * public properties, and every setter stores the value and then calls RaisePropertyChanged, which
 * is inherited from ObservableObject. Listeners such as WPF bindings see each assignment, even one
 * that writes the same value again, because no setter compares the old and new values. The class
 * does no parsing, validation or conversion. Codes stay as the raw char or string given, and dates
 * and branch numbers stay plain ints.
 */
using HSUF.Wpf.Core.Sdk;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    /// <summary>
    /// 投资账户
    /// </summary>
    public class F360530_Info : ObservableObject
    {
        /// <summary>
        /// Until a setter runs, string fields read as null, char fields as '\0' and int fields as
        /// 0, so a newly created record holds no meaningful values.
        /// </summary>
        private string ptinvest_account;
        private string client_name;
        private string branch_name;
        private string company_name;
        private string prod_name;
        /// <summary>
        /// The kind is stored as a single char, and its default '\0' looks the same as any code
        /// that was never set, since no separate flag marks it as unset.
        /// </summary>
        private char id_kind;
        private string id_no;
        private string address;
        private string telephone;
        private string ptaccount_rights;
        private char ptacct_status;
        /// <summary>
        /// The date is kept as a plain int with no format check; a record whose date was never
        /// assigned reports 0.
        /// </summary>
        private int open_date;
        private int branch_no;
        private string asset_prop;

        /// <summary>
        /// 投资账户
        /// </summary>
        public string PtinvestAccount
        {
            get { return ptinvest_account; }
            set
            {
                // The field is written before the notification, so a handler that reads
                // PtinvestAccount during the change event already sees the new value.
                ptinvest_account = value;
                // The lambda names the property through the compiler rather than a string literal,
                // so renaming the property keeps the notification pointing at it; every setter
                // below uses the same pattern.
                RaisePropertyChanged(() => PtinvestAccount);
            }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string ClientName
        {
            get { return client_name; }
            set
            {
                client_name = value;
                RaisePropertyChanged(() => ClientName);
            }
        }

        /// <summary>
        /// 营业部名称
        /// </summary>
        public string BranchName
        {
            get { return branch_name; }
            set
            {
                branch_name = value;
                RaisePropertyChanged(() => BranchName);
            }
        }

        /// <summary>
        /// 分支机构名称
        /// </summary>
        public string CompanyName
        {
            get { return company_name; }
            set
            {
                company_name = value;
                RaisePropertyChanged(() => CompanyName);
            }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProdName
        {
            get { return prod_name; }
            set
            {
                prod_name = value;
                RaisePropertyChanged(() => ProdName);
            }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        public char IdKind
        {
            get { return id_kind; }
            set
            {
                id_kind = value;
                RaisePropertyChanged(() => IdKind);
            }
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string IdNo
        {
            get { return id_no; }
            set
            {
                id_no = value;
                RaisePropertyChanged(() => IdNo);
            }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                RaisePropertyChanged(() => Address);
            }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone
        {
            get { return telephone; }
            set
            {
                telephone = value;
                RaisePropertyChanged(() => Telephone);
            }
        }

        /// <summary>
        /// 账户权限[3]
        /// </summary>
        public string PtaccountRights
        {
            get { return ptaccount_rights; }
            set
            {
                ptaccount_rights = value;
                RaisePropertyChanged(() => PtaccountRights);
            }
        }

        /// <summary>
        /// 账户状态[6]
        /// </summary>
        public char PtacctStatus
        {
            get { return ptacct_status; }
            set
            {
                ptacct_status = value;
                RaisePropertyChanged(() => PtacctStatus);
            }
        }

        /// <summary>
        /// 开户日期
        /// </summary>
        public int OpenDate
        {
            get { return open_date; }
            set
            {
                open_date = value;
                RaisePropertyChanged(() => OpenDate);
            }
        }

        /// <summary>
        /// 营业部号
        /// </summary>
        public int BranchNo
        {
            get { return branch_no; }
            set
            {
                branch_no = value;
                RaisePropertyChanged(() => BranchNo);
            }
        }

        /// <summary>
        /// 产品资产性质[174]
        /// </summary>
        public string AssetProp
        {
            get { return asset_prop; }
            set
            {
                asset_prop = value;
                RaisePropertyChanged(() => AssetProp);
            }
        }
    }
}
