/*
 * Holds one branch entry, its name and number, as an observable item for query results. Each
 * setter stores the value first and then raises a change notification for that property, so
 * anything bound to BranchName or BranchNo is told of every assignment.
 */
using HSUF.Wpf.Core;
using HSUCF.WPF.Core;
using System.Linq.Expressions;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    /// <summary>
    /// 查询用数据项类
    /// </summary>
    public class F120061_Info : ObservableObject
    {
        #region private field
        private string branch_name;
        private int branch_no;
        #endregion

        /// <summary>
        /// 分支名称
        /// </summary>
        public string BranchName
        {
            get
            {
                return this.branch_name;
            }
            set
            {
                this.branch_name = value;
                // The notification is raised on every set, even when the new value equals the old
                // one. Because the field is written first, a handler that reads the property sees
                // the new value.
                this.RaisePropertyChanged(() => this.BranchName);
            }
        }
        /// <summary>
        /// 分支机构编号
        /// </summary>
        public int BranchNo
        {
            get
            {
                return this.branch_no;
            }
            set
            {
                this.branch_no = value;
                this.RaisePropertyChanged(() => this.BranchNo);
            }
        }
    }
}
