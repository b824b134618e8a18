/*
 * Carries the five parameters of query 110145 and turns them into a T2 request. A caller sets
 * MenuId, AuditAction, BranchNo, ConfigNo and MainBranchNo, FunctionNo names the call, and
 * InitParams writes each value into the supplied packer under its wire name. Through
 * IRequest<F110145_Response> the request is paired with F110145_Response. ToString gives a
 * JSON-shaped text of the same five values.
 */
using System.Text;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Response;

namespace PBOX.TargetPoolArg.Sdk.Request
{
    /// <summary>
    /// 资产管理菜单明细表查询[API]
    /// </summary>
    public class F110145_Request : IRequest<F110145_Response>
    {
        /// <summary>
        /// Fields left unset keep their defaults, 0 for the ints and '\0' for the char, and are
        /// packed with those values.
        /// </summary>
        private int _MenuId;
        private char _AuditAction;
        private int _BranchNo;
        private int _ConfigNo;
        private int _MainBranchNo;

        /// <summary>
        /// 功能号：110145
        /// 名称：资产管理菜单明细表查询[API]
        /// 描述：资产管理菜单明细表控制管理
        /// </summary>
        public F110145_Request()
        {

        }
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId
        {
            get { return this._MenuId; }
            set { this._MenuId = value; }
        }
        /// <summary>
        /// 审核状态
        /// </summary>
        public char AuditAction
        {
            get { return this._AuditAction; }
            set { this._AuditAction = value; }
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
        /// 配置编号
        /// </summary>
        public int ConfigNo
        {
            get { return this._ConfigNo; }
            set { this._ConfigNo = value; }
        }
        /// <summary>
        /// 主营业网点机构编码
        /// </summary>
        public int MainBranchNo
        {
            get { return this._MainBranchNo; }
            set { this._MainBranchNo = value; }
        }

        /// <summary>
        /// 业务功能编码
        /// </summary>
        public int FunctionNo
        {
            // Fixed at 110145 with no setter, so every instance names the same function.
            get { return 110145; }
        }

        /// <summary>
        /// 初始化请求参数
        /// </summary>
        public void InitParams(IT2Packer packer)
        {
            // Each key is the wire name for its value. The ints are tagged TAG.T2_I and
            // AuditAction is tagged TAG.T2_C, so editing a key or a tag changes the packed
            // request.
            packer.AddField("menu_id", TAG.T2_I, this.MenuId);
            packer.AddField("audit_action", TAG.T2_C, this.AuditAction);
            packer.AddField("branch_no", TAG.T2_I, this.BranchNo);
            packer.AddField("config_no", TAG.T2_I, this.ConfigNo);
            packer.AddField("main_branch_no", TAG.T2_I, this.MainBranchNo);
        }

        public override string ToString()
        {
            StringBuilder sbuilder = new StringBuilder();

            sbuilder.Append("{");
            // Every value is quoted, ints included, and nothing is escaped: MenuId 5, AuditAction
            // '1' and the rest 0 give
            // {"MenuId":"5","AuditAction":"1","BranchNo":"0","ConfigNo":"0","MainBranchNo":"0"}.
            sbuilder.Append("\"MenuId\":" + "\"" + this.MenuId + "\"");
            sbuilder.Append(",\"AuditAction\":\"" + this.AuditAction.ToString() + "\"");
            sbuilder.Append(",\"BranchNo\":" + "\"" + this.BranchNo + "\"");
            sbuilder.Append(",\"ConfigNo\":" + "\"" + this.ConfigNo + "\"");
            sbuilder.Append(",\"MainBranchNo\":" + "\"" + this.MainBranchNo + "\"");
            sbuilder.Append("}");
            return sbuilder.ToString();
        }
    }
}
