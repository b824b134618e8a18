/*
 * Carries the six parameters of query 120061 and packs them into a T2 request paired with
 * F120061_Response. Callers set the properties, and FunctionNo is fixed at 120061. InitParams
 * writes the values under their wire names using the AddField overloads that take extra numeric
 * arguments. ToString renders only MenuId, BranchNo and AuditAction as JSON-shaped text.
 */
using System.Text;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Response;

namespace PBOX.TargetPoolArg.Sdk.Request
{
    /// <summary>
    ///  复核流水查询[API]
    /// </summary>
    public class F120061_Request : IRequest<F120061_Response>
    {
        private int _MenuId;
        private int _BranchNo;
        private char _AuditAction;
        /// <summary>
        /// The two string fields stay null unless assigned, while the ints default to 0.
        /// </summary>
        private string _ProdAccount;
        private string _CompanyCode;
        private int _ActionIn;
        /// <summary>
        /// 功能号：120061
        /// 名称：复核流水查询[API]
        /// 描述：复核流水查询，只有业务功能号参与复核控制才计入到复核系统，可参阅《审核复核控制指南》分角色查询复核流水。
        /// </summary>
        public F120061_Request()
        {

        }
		
        /// <summary>
        /// 复核唯一标识
        /// </summary>
        public int MenuId
        {
            get { return this._MenuId; }
            set { this._MenuId = value; }
        }
        /// <summary>
        /// 机构编码
        /// </summary>
        public int BranchNo
        {
            get { return this._BranchNo; }
            set { this._BranchNo = value; }
        }
        /// <summary>
        /// 0-查询 1-审核 2-复核
        /// </summary>
        public char AuditAction
        {
            // Because this is a char, the codes in the summary are characters such as '1';
            // assigning (char)1 gives a different value.
            get { return this._AuditAction; }
            set { this._AuditAction = value; }
        }
        /// <summary>
        /// 产品账户
        /// </summary>
        public string ProdAccount
        {
            get { return this._ProdAccount; }
            set { this._ProdAccount = value; }
        }
        /// <summary>
        /// 公司编码
        /// </summary>
        public string CompanyCode
        {
            get { return this._CompanyCode; }
            set { this._CompanyCode = value; }
        }
        /// <summary>
        /// 操作状态
        /// </summary>
        public int ActionIn
        {
            get { return this._ActionIn; }
            set { this._ActionIn = value; }
        }

        /// <summary>
        /// 业务功能编码
        /// </summary>
        public int FunctionNo
        {
            get { return 120061; }
        }
 
	  /// <summary>
        /// 初始化请求参数
        /// </summary>
        public void InitParams(IT2Packer packer)
        {
            // Besides the tag, the ints pass 10 and 0, the char passes 1, and the strings pass 18
            // and 24. The fields are added in the order written here.
            packer.AddField("menu_id", TAG.T2_I, 10, 0, this.MenuId);
            packer.AddField("branch_no", TAG.T2_I, 10, 0, this.BranchNo);
            packer.AddField("audit_action", TAG.T2_C, 1, this.AuditAction);
            // The string fields are tagged by casting the character 'S' to sbyte rather than
            // through a TAG member.
            packer.AddField("prod_account", (sbyte)'S', 18, this.ProdAccount);
            packer.AddField("company_code", (sbyte)'S', 24, this.CompanyCode);
            packer.AddField("action_in", TAG.T2_I, 10, 0, this.ActionIn);
        }

        public override string ToString()
        {
            StringBuilder sbuilder = new StringBuilder();

            sbuilder.Append("{");
            // Every value is quoted: MenuId 7, BranchNo 0 and AuditAction '0' give
            // {"MenuId":"7","BranchNo":"0","AuditAction":"0"}. ProdAccount, CompanyCode and
            // ActionIn do not appear.
            sbuilder.Append("\"MenuId\":" + "\"" + this.MenuId + "\"");
            sbuilder.Append(",\"BranchNo\":" + "\"" + this.BranchNo + "\"");
            sbuilder.Append(",\"AuditAction\":\"" + this.AuditAction.ToString() + "\"");
            sbuilder.Append("}");
            return sbuilder.ToString();
        }
    }
}
