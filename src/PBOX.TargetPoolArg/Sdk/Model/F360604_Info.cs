/*
 * Holds one product group account record for binding: six private fields back six properties, and
 * each setter stores its value and then raises a property change notification through
 * ObservableObject without comparing it to the old value. The record carries text identifiers and
 * names plus an int branch number, and it applies no validation or conversion.
 */
using HSUF.Wpf.Core.Sdk;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    /// <summary>
    /// 产品组账户
    /// </summary>
    public class F360604_Info : ObservableObject
    {
        private string prodgroup_no;
        private string prodgroup_name;
        private string prod_account;
        /// <summary>
        /// The branch number is an int, so it reads 0 until it is set, while the string fields read
        /// null until set.
        /// </summary>
        private int branch_no;
        private string prod_manager;
        private string product_name;

        /// <summary>
        /// 产品组编号
        /// </summary>
        public string ProdGroupNo
        {
            get { return prodgroup_no; }
            set
            {
                // Assigning the field first means change handlers read the new group number, and
                // assigning an equal value still raises the event.
                prodgroup_no = value;
                RaisePropertyChanged(() => ProdGroupNo);
            }
        }

        /// <summary>
        /// 产品组名称
        /// </summary>
        public string ProdGroupName
        {
            get { return prodgroup_name; }
            set
            {
                prodgroup_name = value;
                RaisePropertyChanged(() => ProdGroupName);
            }
        }

        /// <summary>
        /// 产品账号
        /// </summary>
        public string ProdAccount
        {
            get { return prod_account; }
            set
            {
                prod_account = value;
                RaisePropertyChanged(() => ProdAccount);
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
        /// 产品经理
        /// </summary>
        public string ProdManager
        {
            get { return prod_manager; }
            set
            {
                prod_manager = value;
                RaisePropertyChanged(() => ProdManager);
            }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return product_name; }
            set
            {
                product_name = value;
                RaisePropertyChanged(() => ProductName);
            }
        }
    }
}
