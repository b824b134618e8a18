/*
 * Carries the parameters of server function 368018 for one target pool or a batch of them, and
 * writes them into a T2 packer. The menu, branch, audit-action and action fields always go out
 * first. BatchFlag then selects the path: either this request's own TargetpoolId, PoolStatus and
 * Remark are sent, or a batch_flag marker plus a nested CLOB built from PtRiskIndexList. ToString
 * gives a short JSON-like summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Response;
using System.Collections;
using System.Linq.Expressions;
using HSUCF.Communication;

namespace PBOX.TargetPoolArg.Sdk.Request
{
    /// <summary>
    /// 服务端请求：资产管理 F368018 对应.NET服务端功能号 
    /// </summary>
    public class F368018_Request: IRequest<F368018_Response>
    {

        /// <summary>
        /// InitParams casts this to int, so Pass goes out as 0 and TurnDown as 1.
        /// </summary>
        public enum ActionInType
        {
            Pass = 0,
            TurnDown = 1
        } 
        #region private filed
        private int menu_id;
        private int branch_no;
        private char audit_action;
        private ActionInType action_in;
        private int pttargetpool_id;
        private char pool_status;
        private string remark;
        /// <summary>
        /// Defaults to Single, so a request that never sets BatchFlag takes the single-record path
        /// and ignores PtRiskIndexList.
        /// </summary>
        private BatchFlags batchFlag = BatchFlags.Single;
        /// <summary>
        /// Read only on the batch path, where it must be non-null because InitParams enumerates it.
        /// </summary>
        private IList<PtRiskIndexClob> ptriskindex_clob_list;
        #endregion
        /// <summary>
        /// 菜单号<br/>
        /// 类型:  int
        /// </summary>
        public int MenuId
        {
            get { return this.menu_id; }
            set { this.menu_id = value; }
        }
        /// <summary>
        /// 单证申请营业部<br/>
        /// 类型:  int
        /// </summary>
        public int BranchNo
        {
            get { return this.branch_no; }
            set { this.branch_no = value; }
        }
        /// <summary>
        /// 操作<br/>
        /// 类型:  char
        /// </summary>
        public char AuditAction
        {
            get { return this.audit_action; }
            set { this.audit_action = value; }
        }
        /// <summary>
        /// 操作<br/>
        /// 类型:  int
        /// </summary>
        public ActionInType ActionIn
        {
            get { return this.action_in; }
            set { this.action_in = value; }
        }
        /// <summary>
        /// 标的池编号<br/>
        /// 类型:  int
        /// </summary>
        public int TargetpoolId
        {
            get { return this.pttargetpool_id; }
            set { this.pttargetpool_id = value; }
        }
        /// <summary>
        /// 标的池状态<br/>
        /// 类型:  char
        /// </summary>
        public char PoolStatus
        {
            get { return this.pool_status; }
            set { this.pool_status = value; }
        }
        /// <summary>
        /// 标的池说明<br/>
        /// 类型:  string
        /// </summary>
        public string Remark
        {
            get { return this.remark; }
            set { this.remark = value; }
        }
        public BatchFlags BatchFlag
        {
            get { return this.batchFlag; }
            set { this.batchFlag = value; }
        }
        /// <summary>
        /// 标的池CLOB数据集<br/>
        /// 类型:  `System.Collections.Generic.IList<PtRiskIndexClob>`
        /// </summary>
        public IList<PtRiskIndexClob> PtRiskIndexList
        {
            get { return this.ptriskindex_clob_list; }
            set { this.ptriskindex_clob_list = value; }
        }

        public int FunctionNo
        {
            get { return 368018; }
        }

        public void InitParams(IT2Packer packer)
        {

            //md_id
            packer.AddField("menu_id", HSUCF.Communication.SocketDataType.Integer, MenuId);

            //分支机构
            packer.AddField("branch_no", HSUCF.Communication.SocketDataType.Integer, BranchNo);

            //操作标识
            packer.AddField("audit_action", HSUCF.Communication.SocketDataType.Character, AuditAction);

            //操作
            packer.AddField("action_in", HSUCF.Communication.SocketDataType.Integer, (int)ActionIn);
            // On the batch path the request's own TargetpoolId, PoolStatus and Remark are not
            // sent. Each row supplies its own id, status and branch, and no remark is sent at all.
            if (BatchFlag == BatchFlags.Batch) // 批处理
            {
                // The using block disposes the nested packer after its buffer has been handed to
                // the outer packer. That hand-off happens inside the block.
                using (T2Packer clobPacker = new T2Packer())
                {
                    clobPacker.BeginPack();
                    // Columns are declared once, then each row appends values by position. The
                    // AddValue calls below must follow the same int, char, int order as these
                    // declarations.
                    clobPacker.AddFieldInt("targetpool_id");
                    clobPacker.AddFieldChar("pool_status");
                    clobPacker.AddFieldInt("branch_no");
                    // Each item contributes one row of three values. For example, two items yield
                    // six values, read as two rows of targetpool_id, pool_status and branch_no.
                    foreach (PtRiskIndexClob item in this.PtRiskIndexList)
                    {
                        clobPacker.AddValue(item.TargetpoolId);
                        clobPacker.AddValue(item.PoolStatus);
                        clobPacker.AddValue(item.BranchNo);
                    }
                    clobPacker.EndPack();
                    // (char)BatchFlag turns 49 into '1', the character sent as batch_flag. This
                    // field is written only on the batch path, so single requests carry no
                    // batch_flag field.
                    packer.AddField("batch_flag", SocketDataType.Character, (char)BatchFlag);
                    packer.AddField("ptriskindex_clob", SocketDataType.Clob, clobPacker.PackerBuffer);
                }
            }
            else // 单条数据
            {
                //标的池编号
                packer.AddField("targetpool_id", HSUCF.Communication.SocketDataType.Integer, TargetpoolId);

                //标的池状态
                packer.AddField("pool_status", HSUCF.Communication.SocketDataType.Character, PoolStatus);

                //标的池说明
                packer.AddField("remark", HSUCF.Communication.SocketDataType.String, 2000, Remark);
            }
        }

        /// <summary>
        /// Omits PoolStatus, Remark, BatchFlag and the row list. ActionIn appears by its enum name,
        /// for example "ActionIn":"TurnDown".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{");
            builder.Append(@"""MenuId"":""" + MenuId + @"""");
            builder.Append(@",""BranchNo"":""" + BranchNo + @"""");
            builder.Append(@",""AuditAction"":""" + AuditAction + @"""");
            builder.Append(@",""ActionIn"":""" + ActionIn + @"""");
            builder.Append(@",""TargetpoolId"":""" + TargetpoolId + @"""");
            builder.Append("}");
            return builder.ToString();
        }
        /// <summary>
        /// The values are the character codes of '0' and '1', which the char cast in InitParams
        /// turns into the flag character.
        /// </summary>
        public enum BatchFlags
        {
            Single = 48,
            Batch = 49
        }
        /// <summary>
        /// One batch row. Its three properties feed the three CLOB columns declared in InitParams,
        /// in the order TargetpoolId, PoolStatus, BranchNo.
        /// </summary>
        public class PtRiskIndexClob
        {

            private int pttargetpool_id;
            /// <summary>
            /// 标的池编号<br/>
            /// 类型:  int
            /// </summary>
            public int TargetpoolId
            {
                get { return this.pttargetpool_id; }
                set { this.pttargetpool_id = value; }
            }

            private char ptpool_status;
            /// <summary>
            /// 标的池状态<br/>
            /// 类型:  char
            /// </summary>
            public char PoolStatus
            {
                get { return this.ptpool_status; }
                set { this.ptpool_status = value; }
            }
            private int branch_no;
            /// <summary>
            /// 分支机构<br/>
            /// 类型:  int
            /// </summary>
            public int BranchNo
            {
                get { return this.branch_no; }
                set { this.branch_no = value; }
            }

        }
    }
}
