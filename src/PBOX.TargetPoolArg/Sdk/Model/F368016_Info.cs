/*
 * Describes one account pool entry, the stock codes allowed for it, and display helpers derived
 * from its codes. Only Number raises a change notification; every other settable property is a
 * plain field wrapper, so a view bound to them will not refresh if they change after binding.
 * CancelEnable, EditEnable, AccountLevelInfo and EnStockCodeInfo are computed on each read from
 * PoolStatus, AccountLevel and PtAcctAllowCodeList, and they raise no notification themselves.
 * StockCodeInfo is the element type of the code list.
 */
using System.Collections.Generic;
using System.Linq;
using HSUCF.WPF.Core;
using HSUF.Framework;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    /// <summary>
    /// 账户池
    /// </summary>
    public class F368016_Info : ObservableObject
    {
        private int number;
        private int targetpool_id;
        private string targetpool_name;
        private char targetpool_type;
        private char ptcontrol_kind;
        private string account_no;
        private char account_level;
        private int branch_no;
        private int begin_date;
        private int end_date;
        private string build_datetime;
        private string build_operator_name;
        private string en_ptasset_type;
        private string en_ptasset_type_detail;
        private char pool_status;
        private string account_name;
        /// <summary>
        /// The list may be null or empty, and EnStockCodeInfo treats both cases the same by
        /// returning an empty string. The getter returns the list itself, so edits made through it
        /// change this object's contents.
        /// </summary>
        private IList<StockCodeInfo> pt_acct_allow_code_list;
        private char char_config;

        /// <summary>
        /// 序号
        /// </summary>
        public int Number
        {
            get { return number; }
            set
            {
                // Number is the only property in this class whose setter notifies, so a bound row
                // number updates when rows are renumbered, but the other columns do not.
                number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        /// <summary>
        /// 账户池ID
        /// </summary>
        public int TargetpoolId
        {
            get { return targetpool_id; }
            // This is a plain assignment with no notification, and the same holds for every setter
            // after it.
            set { targetpool_id = value; }
        }

        /// <summary>
        /// 账户池名称
        /// </summary>
        public string TargetpoolName
        {
            get { return targetpool_name; }
            set { targetpool_name = value; }
        }

        /// <summary>
        /// 账户池类型[170]
        /// </summary>
        public char TargetpoolType
        {
            get { return targetpool_type; }
            set { targetpool_type = value; }
        }

        /// <summary>
        /// 账户分类[160320]
        /// </summary>
        public char PtcontrolKind
        {
            get { return ptcontrol_kind; }
            set { ptcontrol_kind = value; }
        }

        /// <summary>
        /// 账户编号
        /// </summary>
        public string AccountNo
        {
            get { return account_no; }
            set { account_no = value; }
        }

        /// <summary>
        /// 账户类型[160318]
        /// </summary>
        public char AccountLevel
        {
            get { return account_level; }
            set { account_level = value; }
        }

        /// <summary>
        /// 营业部号
        /// </summary>
        public int BranchNo
        {
            get { return branch_no; }
            set { branch_no = value; }
        }

        /// <summary>
        /// 生效日期
        /// </summary>
        public int BeginDate
        {
            get { return begin_date; }
            set { begin_date = value; }
        }

        /// <summary>
        /// 失效日期
        /// </summary>
        public int EndDate
        {
            get { return end_date; }
            set { end_date = value; }
        }

        /// <summary>
        /// 建立系统日期
        /// </summary>
        public string BuildDateTime
        {
            get { return build_datetime; }
            set { build_datetime = value; }
        }

        /// <summary>
        /// 建立员工姓名
        /// </summary>
        public string BuildOperatorName
        {
            get { return build_operator_name; }
            set { build_operator_name = value; }
        }

        /// <summary>
        /// 资产类型
        /// </summary>
        public string EnPtassetType
        {
            get { return en_ptasset_type; }
            set { en_ptasset_type = value; }
        }

        /// <summary>
        /// 资产类型明细
        /// </summary>
        public string EnPtassetTypeDetail
        {
            get { return en_ptasset_type_detail; }
            set { en_ptasset_type_detail = value; }
        }

        /// <summary>
        /// 账户池状态
        /// </summary>
        public char PoolStatus
        {
            get { return pool_status; }
            set { pool_status = value; }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName
        {
            get { return account_name; }
            set { account_name = value; }
        }

        /// <summary>
        /// 账户池股票代码列表
        /// </summary>
        public IList<StockCodeInfo> PtAcctAllowCodeList
        {
            get { return pt_acct_allow_code_list; }
            set { pt_acct_allow_code_list = value; }
        }

        /// <summary>
        /// 是否可撤销
        /// </summary>
        public bool CancelEnable
        {
            // Returns true for any status other than '0', including the default '\0' of a record
            // whose status was never set.
            get { return '0' != PoolStatus; }
        }

        /// <summary>
        /// 查看明细是否可编辑
        /// </summary>
        public bool EditEnable
        {
            // Editing is blocked only for status '3'; every other value, including '0' and the
            // default '\0', returns true.
            get { return PoolStatus != '3'; }
        }

        /// <summary>
        /// 账户分类
        /// </summary>
        public string AccountLevelInfo
        {
            // Maps AccountLevel codes '0' through '4' to fixed Chinese labels, testing them one at
            // a time; for example, an AccountLevel of '2' fails the first two tests and returns
            // 产品.
            get
            {
                if ('0' == AccountLevel)
                {
                    return "交易单元";
                }
                if ('1' == AccountLevel)
                {
                    return "投资账户";
                }
                if ('2' == AccountLevel)
                {
                    return "产品";
                }
                if ('3' == AccountLevel)
                {
                    return "产品组";
                }
                if ('4' == AccountLevel)
                {
                    return "公司级";
                }
                // Any other code, including the default '\0', yields an empty string rather than
                // an error.
                return "";
            }
        }

        /// <summary>
        /// 股票代码
        /// </summary>
        public string EnStockCodeInfo
        {
            // Joins each entry's StockCode with commas in list order, so entries 600000 and 000001
            // give "600000,000001", and a null StockCode leaves an empty slot, as in
            // "600000,,000001". The string is rebuilt on every read.
            get { return (PtAcctAllowCodeList != null && PtAcctAllowCodeList.Count > 0) ? string.Join(",", PtAcctAllowCodeList.Select(s => s.StockCode).ToArray()) : ""; }
        }

        /// <summary>
        /// 用来判断参数配置类型
        /// </summary>
        public char CharConfig
        {
            // A single char flag that defaults to '\0'; this class stores it without interpreting
            // it.
            get { return char_config; }
            set { char_config = value; }
        }

        /// <summary>
        /// 股票代码实体
        /// </summary>
        public class StockCodeInfo
        {
            /// <summary>
            /// 股票代码
            /// </summary>
            public string StockCode { get; set; }

            /// <summary>
            /// 交易所类别 [668]
            /// </summary>
            public string ExchangeType { get; set; }

            /// <summary>
            /// 股票代码状态 [169]
            /// </summary>
            public char PoolCodeStatus { get; set; }

            /// <summary>
            /// 股票是否显示
            /// </summary>
            public int IsVisible { get; set; }
        }
    }
}
