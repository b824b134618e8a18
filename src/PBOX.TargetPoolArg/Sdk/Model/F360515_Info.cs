/*
 * Holds one institutional investor record across thirteen properties: codes, names and rights as
 * strings, status and identity kind as chars, and branch and opening date as ints. Every setter
 * stores into its private field and then raises a change notification for its own property through
 * the ObservableObject base. That base comes from HSUF.Wpf.Core.Sdk, not from the HSUCF.WPF.Core
 * namespace used by F110145_Info and F360218_Info. No property validates or converts its input, so
 * each value is kept exactly as the caller assigned it.
 */
using HSUF.Wpf.Core.Sdk;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    /// <summary>
    /// 该API获取机构投资者名称及信息
    /// </summary>
    public class F360515_Info : ObservableObject
    {
        private string trade_unit;
        /// <summary>
        /// 交易单元代码
        /// </summary>
        public string TradeUnit
        {
            get { return trade_unit; }
            set
            {
                trade_unit = value;
                // The notification is raised unconditionally, even when the assigned value equals
                // the current one.
                this.RaisePropertyChanged<string>(() => this.TradeUnit);
            }
        }

        private string client_name;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string ClientName
        {
            get { return client_name; }
            set
            {
                client_name = value;
                this.RaisePropertyChanged<string>(() => this.ClientName);
            }
        }

        /// <summary>
        /// Held as an int, not a string like TradeUnit, so it reads 0 until assigned.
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

        private string ptinvest_account;
        /// <summary>
        /// 投资者账号
        /// </summary>
        public string PtinvestAccount
        {
            get { return ptinvest_account; }
            set
            {
                ptinvest_account = value;
                this.RaisePropertyChanged<string>(() => this.PtinvestAccount);
            }
        }

        /// <summary>
        /// UnitRights and PtbusinRights are kept as opaque strings; this class does not split or
        /// interpret them.
        /// </summary>
        private string unit_rights;
        /// <summary>
        /// 交易单元权限
        /// </summary>
        public string UnitRights
        {
            get { return unit_rights; }
            set
            {
                unit_rights = value;
                this.RaisePropertyChanged<string>(() => this.UnitRights);
            }
        }

        private string ptbusin_rights;
        /// <summary>
        /// 业务权限
        /// </summary>
        public string PtbusinRights
        {
            get { return ptbusin_rights; }
            set
            {
                ptbusin_rights = value;
                this.RaisePropertyChanged<string>(() => this.PtbusinRights);
            }
        }

        /// <summary>
        /// PtunitStatus and IdKind are single chars; until assigned they hold '\0'.
        /// </summary>
        private char ptunit_status;
        /// <summary>
        /// 交易单元状态
        /// </summary>
        public char PtunitStatus
        {
            get { return ptunit_status; }
            set
            {
                ptunit_status = value;
                this.RaisePropertyChanged<char>(() => this.PtunitStatus);
            }
        }

        private char id_kind;
        /// <summary>
        /// 证件类型
        /// </summary>
        public char IdKind
        {
            get { return id_kind; }
            set
            {
                id_kind = value;
                this.RaisePropertyChanged<char>(() => this.IdKind);
            }
        }

        /// <summary>
        /// IdNo, Address and Telephone read null until assigned, because string fields start as
        /// null; nothing here substitutes an empty string.
        /// </summary>
        private string id_no;
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IdNo
        {
            get { return id_no; }
            set
            {
                id_no = value;
                this.RaisePropertyChanged<string>(() => this.IdNo);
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

        /// <summary>
        /// A plain int with no date conversion, so 0 means either that the property was never set
        /// or that zero was assigned.
        /// </summary>
        private int open_date;
        /// <summary>
        /// 开户日期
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

        private string asset_prop;
        /// <summary>
        /// 资产属性
        /// </summary>
        public string AssetProp
        {
            get { return asset_prop; }
            set
            {
                asset_prop = value;
                this.RaisePropertyChanged<string>(() => this.AssetProp);
            }
        }
    }
}
