/*
 * Builds the parameter sets for five remote function calls, numbered 360515, 360516, 360530,
 * 360604 and 368016. Each class is paired through IRequest with the response type of the same
 * number. A caller sets the properties first, and InitParams reads them at call time, writing each
 * one as a named, typed field into the supplied IT2Packer in statement order. FunctionNo is a
 * constant per class and never depends on the properties. ToString renders the same values, in the
 * same order, as a one-level JSON object string, and the classes share no state with one another.
 */
using System.Linq;
using System.Text;
using HSUF.Wpf.Core.Sdk;
using HSUCF.Communication;

namespace PBOX.TargetPoolArg.Sdk.Request
{
    /// <summary>
    /// 交易单元群组定义
    /// </summary>
    public class F360515_Request : IRequest<Response.F360515_Response>
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// 审核动作标志
        /// </summary>
        public char AuditAction { get; set; }

        /// <summary>
        /// 资产属性
        /// </summary>
        public char AssetProp { get; set; }

        /// <summary>
        /// 交易单元
        /// </summary>
        public string TradeUnit { get; set; }

        /// <summary>
        /// 对方营业部编号
        /// </summary>
        public int BranchNo { get; set; }

        /// <summary>
        /// 功能号
        /// </summary>
        public int FunctionNo { get { return 360515; } }

        /// <summary>
        /// 初始化报文
        /// </summary>
        /// <param name="packer">组包器</param>
        public void InitParams(IT2Packer packer)
        {
            // Integer fields use the TAG.T2_I tag with the arguments 10 and 0 before the value.
            // Character fields use TAG.T2_C with the argument 1, so each char property goes in
            // with a different overload than the ints.
            packer.AddField("menu_id", TAG.T2_I, 10, 0, MenuId);
            packer.AddField("audit_action", TAG.T2_C, 1, AuditAction);
            packer.AddField("asset_prop", TAG.T2_C, 1, AssetProp);
            // String fields are tagged with the literal (sbyte)'S' rather than a TAG member; the
            // argument after it is 18 here, and across the file it is 18, 24 or 64 depending on
            // the field.
            packer.AddField("trade_unit", (sbyte)'S', 18, TradeUnit);
            // branch_no is added last in this message, while F360516 and F360530 add it second, so
            // the field sequence is specific to each function and is kept as written.
            packer.AddField("branch_no", TAG.T2_I, 10, 0, BranchNo);
        }

        /// <summary>
        /// 业务参数转换为JSON字符串
        /// </summary>
        /// <returns>JSON字符串</returns>
        public override string ToString()
        {
            // Every value, numeric or char, is wrapped in double quotes, so a MenuId of 12 and an
            // AuditAction of '1' come out as "MenuId":"12" and "AuditAction":"1". Keys use the
            // property names rather than the packer field names.
            StringBuilder sbJson = new StringBuilder();
            sbJson.Append("{");
            sbJson.Append("\"MenuId\":\"" + MenuId + "\"");
            sbJson.Append(",\"AuditAction\":\"" + AuditAction.ToString() + "\"");
            sbJson.Append(",\"AssetProp\":\"" + AssetProp.ToString() + "\"");
            // A null TradeUnit concatenates as an empty string in C#, giving "TradeUnit":"" rather
            // than a JSON null.
            sbJson.Append(",\"TradeUnit\":\"" + TradeUnit + "\"");
            sbJson.Append(",\"BranchNo\":\"" + BranchNo + "\"");
            sbJson.Append("}");

            return sbJson.ToString();
        }
    }

    /// <summary>
    /// 交易单元群组分配审核
    /// </summary>
    public class F360516_Request : IRequest<Response.F360516_Response>
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// 对方营业部编号
        /// </summary>
        public int BranchNo { get; set; }

        /// <summary>
        /// 审核动作标志
        /// </summary>
        public char AuditAction { get; set; }

        /// <summary>
        /// 产品账号
        /// </summary>
        public string ProdAccount { get; set; }

        /// <summary>
        /// 公司代码
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// 功能号
        /// </summary>
        public int FunctionNo { get { return 360516; } }

        /// <summary>
        /// 初始化报文
        /// </summary>
        /// <param name="packer">组包器</param>
        public void InitParams(IT2Packer packer)
        {
            // The packer field order here is menu_id, branch_no, audit_action, prod_account,
            // company_code, matching the property declaration order.
            packer.AddField("menu_id", TAG.T2_I, 10, 0, MenuId);
            packer.AddField("branch_no", TAG.T2_I, 10, 0, BranchNo);
            packer.AddField("audit_action", TAG.T2_C, 1, AuditAction);
            packer.AddField("prod_account", (sbyte)'S', 18, ProdAccount);
            // company_code is the only field in the file packed with 24 after the 'S' tag.
            packer.AddField("company_code", (sbyte)'S', 24, CompanyCode);
        }

        /// <summary>
        /// 业务参数转换为JSON字符串
        /// </summary>
        /// <returns>JSON字符串</returns>
        public override string ToString()
        {
            // Example: MenuId 5, BranchNo 8001, AuditAction 'A', ProdAccount "P01" and CompanyCode
            // null yield
            // {"MenuId":"5","BranchNo":"8001","AuditAction":"A","ProdAccount":"P01","CompanyCode":""}.
            StringBuilder sbJson = new StringBuilder();
            sbJson.Append("{");
            sbJson.Append("\"MenuId\":\"" + MenuId + "\"");
            sbJson.Append(",\"BranchNo\":\"" + BranchNo + "\"");
            sbJson.Append(",\"AuditAction\":\"" + AuditAction.ToString() + "\"");
            sbJson.Append(",\"ProdAccount\":\"" + ProdAccount + "\"");
            sbJson.Append(",\"CompanyCode\":\"" + CompanyCode + "\"");
            sbJson.Append("}");

            return sbJson.ToString();
        }
    }

    /// <summary>
    /// 投资在途参数信息审核（查询、修改、删除）
    /// </summary>
    public class F360530_Request : IRequest<Response.F360530_Response>
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// 对方营业部编号
        /// </summary>
        public int BranchNo { get; set; }

        /// <summary>
        /// 审核动作标志
        /// </summary>
        public char AuditAction { get; set; }

        /// <summary>
        /// 入口类型
        /// </summary>
        public int ActionIn { get; set; }

        /// <summary>
        /// 资产属性
        /// </summary>
        public char AssetProp { get; set; }

        /// <summary>
        /// 投资账号
        /// </summary>
        public string PtinvestAccount { get; set; }

        /// <summary>
        /// 功能号
        /// </summary>
        public int FunctionNo { get { return 360530; } }

        /// <summary>
        /// 初始化报文
        /// </summary>
        /// <param name="packer">组包器</param>
        public void InitParams(IT2Packer packer)
        {
            // This message packs two int fields (menu_id, branch_no first, then action_in) and two
            // char fields with the same tag patterns as the earlier messages. ActionIn is an int,
            // unlike AuditAction and AssetProp, which are chars.
            packer.AddField("menu_id", TAG.T2_I, 10, 0, MenuId);
            packer.AddField("branch_no", TAG.T2_I, 10, 0, BranchNo);
            packer.AddField("audit_action", TAG.T2_C, 1, AuditAction);
            // action_in is packed with the integer tag, so ActionIn goes into the message as a
            // number even though ToString quotes it like text.
            packer.AddField("action_in", TAG.T2_I, 10, 0, ActionIn);
            packer.AddField("asset_prop", TAG.T2_C, 1, AssetProp);
            // ptinvest_account is the only string field in this message and is packed last.
            packer.AddField("ptinvest_account", (sbyte)'S', 18, PtinvestAccount);
        }

        /// <summary>
        /// 业务参数转换为JSON字符串
        /// </summary>
        /// <returns>JSON字符串</returns>
        public override string ToString()
        {
            // Key order here follows the InitParams order exactly, so the rendered string and the
            // packed message list the fields in the same sequence.
            StringBuilder sbJson = new StringBuilder();
            sbJson.Append("{");
            sbJson.Append("\"MenuId\":\"" + MenuId + "\"");
            sbJson.Append(",\"BranchNo\":\"" + BranchNo + "\"");
            sbJson.Append(",\"AuditAction\":\"" + AuditAction.ToString() + "\"");
            sbJson.Append(",\"ActionIn\":\"" + ActionIn + "\"");
            sbJson.Append(",\"AssetProp\":\"" + AssetProp.ToString() + "\"");
            sbJson.Append(",\"PtinvestAccount\":\"" + PtinvestAccount + "\"");
            sbJson.Append("}");

            return sbJson.ToString();
        }
    }

    /// <summary>
    /// 交易单元群组分配审核（新）
    /// </summary>
    public class F360604_Request : IRequest<Response.F360604_Response>
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// 审核动作标志
        /// </summary>
        public char AuditAction { get; set; }

        /// <summary>
        /// 产品组编号
        /// </summary>
        public string ProdgroupNo { get; set; }

        /// <summary>
        /// 产品组名称
        /// </summary>
        public string ProdgroupName { get; set; }

        /// <summary>
        /// 产品账号
        /// </summary>
        public string ProdAccount { get; set; }

        /// <summary>
        /// 对方营业部编号
        /// </summary>
        public int BranchNo { get; set; }

        /// <summary>
        /// 入口类型
        /// </summary>
        public int ActionIn { get; set; }

        /// <summary>
        /// 功能号
        /// </summary>
        public int FunctionNo { get { return 360604; } }

        /// <summary>
        /// 初始化报文
        /// </summary>
        /// <param name="packer">组包器</param>
        public void InitParams(IT2Packer packer)
        {
            // This message carries seven fields, the most in the file, combining the two product
            // group fields with the account, branch and entry type fields.
            packer.AddField("menu_id", TAG.T2_I, 10, 0, MenuId);
            packer.AddField("audit_action", TAG.T2_C, 1, AuditAction);
            packer.AddField("prodgroup_no", (sbyte)'S', 18, ProdgroupNo);
            // prodgroup_name is packed with 64 after the 'S' tag, the largest such argument in the
            // file; the other strings in this message use 18.
            packer.AddField("prodgroup_name", (sbyte)'S', 64, ProdgroupName);
            packer.AddField("prod_account", (sbyte)'S', 18, ProdAccount);
            packer.AddField("branch_no", TAG.T2_I, 10, 0, BranchNo);
            // action_in is packed after branch_no here, whereas F360530 packs it before asset_prop
            // and the account.
            packer.AddField("action_in", TAG.T2_I, 10, 0, ActionIn);
        }

        /// <summary>
        /// 业务参数转换为JSON字符串
        /// </summary>
        /// <returns>JSON字符串</returns>
        public override string ToString()
        {
            // Seven keys are written, one per packed field, in the same order as InitParams. The
            // string properties appear as empty quotes when null.
            StringBuilder sbJson = new StringBuilder();
            sbJson.Append("{");
            sbJson.Append("\"MenuId\":\"" + MenuId + "\"");
            sbJson.Append(",\"AuditAction\":\"" + AuditAction.ToString() + "\"");
            sbJson.Append(",\"ProdgroupNo\":\"" + ProdgroupNo + "\"");
            sbJson.Append(",\"ProdgroupName\":\"" + ProdgroupName + "\"");
            sbJson.Append(",\"ProdAccount\":\"" + ProdAccount + "\"");
            sbJson.Append(",\"BranchNo\":\"" + BranchNo + "\"");
            sbJson.Append(",\"ActionIn\":\"" + ActionIn + "\"");
            sbJson.Append("}");

            return sbJson.ToString();
        }
    }

    /// <summary>
    /// 目标池资产比例审核
    /// </summary>
    public class F368016_Request : IRequest<Response.F368016_Response>
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId { get; set; }

        /// <summary>
        /// 营业部编号
        /// </summary>
        public int BranchNo { get; set; }

        /// <summary>
        /// 审核动作标志
        /// </summary>
        public char AuditAction { get; set; }

        /// <summary>
        /// 入口类型
        /// </summary>
        public int ActionIn { get; set; }

        /// <summary>
        /// 功能号
        /// </summary>
        public int FunctionNo { get { return 368016; } }

        /// <summary>
        /// 初始化报文
        /// </summary>
        /// <param name="packer">组包器</param>
        public void InitParams(IT2Packer packer)
        {
            // Unlike the other four messages, this one calls the shorter AddField overloads that
            // take only the name, tag and value, with no numeric arguments between tag and value.
            packer.AddField("menu_id", TAG.T2_I, MenuId);
            packer.AddField("branch_no", TAG.T2_I, BranchNo);
            packer.AddField("audit_action", TAG.T2_C, AuditAction);
            packer.AddField("action_in", TAG.T2_I, ActionIn);
        }

        /// <summary>
        /// 业务参数转换为JSON字符串
        /// </summary>
        /// <returns>JSON字符串</returns>
        public override string ToString()
        {
            // With MenuId 3, BranchNo 10, AuditAction 'B' and ActionIn 1, the result is
            // {"MenuId":"3","BranchNo":"10","AuditAction":"B","ActionIn":"1"}.
            StringBuilder sbJson = new StringBuilder();
            sbJson.Append("{");
            sbJson.Append("\"MenuId\":\"" + MenuId + "\"");
            sbJson.Append(",\"BranchNo\":\"" + BranchNo + "\"");
            sbJson.Append(",\"AuditAction\":\"" + AuditAction.ToString() + "\"");
            sbJson.Append(",\"ActionIn\":\"" + ActionIn + "\"");
            sbJson.Append("}");

            return sbJson.ToString();
        }
    }

}
