/*
 * Carries the parameters of server function 368017 for one target pool and writes them into a T2
 * packer. Callers fill the properties, then InitParams adds the scalar values as named fields in a
 * fixed order. When ActionIn is not 5, it appends the stock-code list as a nested packed buffer
 * inside a single CLOB field. ToString renders the scalar values as JSON-like text.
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
    /// 服务端请求：资产管理 F368017 对应.NET服务端功能号 
    /// </summary>
    public class F368017_Request: IRequest<F368017_Response>
    {
        private int menu_id;
        /// <summary>
        /// 菜单号<br/>
        /// 类型:  int
        /// </summary>
        public int MenuId
        { 
            get { return this.menu_id; }
            set { this.menu_id = value; }
        }

        private int branch_no;
        /// <summary>
        /// 单证申请营业部<br/>
        /// 类型:  int
        /// </summary>
        public int BranchNo
        { 
            get { return this.branch_no; }
            set { this.branch_no = value; }
        }

        private char audit_action;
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
        /// AuditAction is sent as a Character field and ActionIn as an Integer field. Of the two,
        /// only ActionIn affects what InitParams writes: the value 5 suppresses the stock-code
        /// CLOB.
        /// </summary>
        private int action_in;
        /// <summary>
        /// 操作<br/>
        /// 类型:  int
        /// </summary>
        public int ActionIn
        { 
            get { return this.action_in; }
            set { this.action_in = value; }
        }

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

        private string name;
        /// <summary>
        /// 标的池名称<br/>
        /// 类型:  string
        /// </summary>
        public string TargetpoolName
        { 
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Sent as a single Character field. The summary names '0' and '1' as the pool kinds, so a
        /// property left at the char default of U+0000 sends neither.
        /// </summary>
        private char pttype;
        /// <summary>
        /// 标的池类型 0-负面清单池，1-投资范围池
        /// 类型:  char
        /// </summary>
        public char TargetpoolType
        { 
            get { return this.pttype; }
            set { this.pttype = value; }
        }

        private char ptcontrol_kind;
        /// <summary>
        /// 操控强度<br/>
        /// 类型:  char
        /// </summary>
        public char PtcontrolKind
        { 
            get { return this.ptcontrol_kind; }
            set { this.ptcontrol_kind = value; }
        }

        private string account_no;
        /// <summary>
        /// 适用账户<br/>
        /// 类型:  string
        /// </summary>
        public string AccountNo
        { 
            get { return this.account_no; }
            set { this.account_no = value; }
        }

        private char account_level;
        /// <summary>
        /// 账户级别,1 ,集中 2，账户级
        /// 类型:  char
        /// </summary>
        public char AccountLevel
        { 
            get { return this.account_level; }
            set { this.account_level = value; }
        }

        private string prod_account;
        /// <summary>
        /// 产品单元<br/>
        /// 类型:  string
        /// </summary>
        public string ProdAccount
        { 
            get { return this.prod_account; }
            set { this.prod_account = value; }
        }

        /// <summary>
        /// Dates are plain ints and are passed to the packer as Integer fields without any checking
        /// here. Whatever encoding the caller uses for BeginDate and EndDate goes out unchanged.
        /// </summary>
        private int begin_date;
        /// <summary>
        /// 开始日期<br/>
        /// 类型:  int
        /// </summary>
        public int BeginDate
        { 
            get { return this.begin_date; }
            set { this.begin_date = value; }
        }

        private int end_date;
        /// <summary>
        /// 结束日期<br/>
        /// 类型:  int
        /// </summary>
        public int EndDate
        { 
            get { return this.end_date; }
            set { this.end_date = value; }
        }

        private char pool_status;
        /// <summary>
        /// 标的池状态
        /// 类型:  char
        /// </summary>
        public char PoolStatus
        { 
            get { return this.pool_status; }
            set { this.pool_status = value; }
        }

        private string pttypemodel;
        /// <summary>
        /// 标的池关联模板号<br/>
        /// 类型:  string
        /// </summary>
        public string EnPtassetType
        { 
            get { return this.pttypemodel; }
            set { this.pttypemodel = value; }
        }

        private string ptmodelsub;
        /// <summary>
        /// 标的池关联子模板号<br/>
        /// 类型:  string
        /// </summary>
        public string EnPtassetTypeDetail
        { 
            get { return this.ptmodelsub; }
            set { this.ptmodelsub = value; }
        }

        private string remark;
        /// <summary>
        /// 标的池说明<br/>
        /// 类型:  string
        /// </summary>
        public string Remark
        { 
            get { return this.remark; }
            set { this.remark = value; }
        }

        private char valid_flag;
        /// <summary>
        /// 是否有效,默认值-1<br/>
        /// 类型:  char
        /// </summary>
        public char ValidFlag
        { 
            get { return this.valid_flag; }
            set { this.valid_flag = value; }
        }

        private char verify_status;
        /// <summary>
        /// 审核状态 ，0-未审核，1-审核通过，2,处理异常（审核通过未操作成功） ,3-已撤单<br/>
        /// 类型:  char
        /// </summary>
        public char VerifyStatus
        { 
            get { return this.verify_status; }
            set { this.verify_status = value; }
        }

        private string ptacctallowcode_clob;
        /// <summary>
        /// 证券代码集合XML<br/>
        /// 类型:  string
        /// </summary>
        public string PtacctallowcodeClob
        { 
            get { return this.ptacctallowcode_clob; }
            set { this.ptacctallowcode_clob = value; }
        }

        /// <summary>
        /// One row of the stock-code CLOB. For every element of StockCodeClob, InitParams writes
        /// ExchangeType, StockCode and PoolCodeStatus into the nested packer in that order, with
        /// widths 4, 6 and 1.
        /// </summary>
        public class StockCodeClobInfo
        {
            
            private string exchange_type;
            /// <summary>
            /// 市场类型<br/>
            /// 类型:  string
            /// </summary>
            public string ExchangeType
            { 
                get { return this.exchange_type; }
                set { this.exchange_type = value; }
            }

            private string stock_code;
            /// <summary>
            /// 证券代码<br/>
            /// 类型:  string
            /// </summary>
            public string StockCode
            { 
                get { return this.stock_code; }
                set { this.stock_code = value; }
            }

            private char poolcode_status;
            /// <summary>
            /// 代码状态 0-有效 1-无效 -复用<br/>
            /// 类型:  char
            /// </summary>
            public char PoolCodeStatus
            { 
                get { return this.poolcode_status; }
                set { this.poolcode_status = value; }
            }
        

        }

        /// <summary>
        /// Source of the nested CLOB. It must be non-null whenever ActionIn is not 5, because
        /// InitParams enumerates it with foreach. An empty list still sends the
        /// ptacctallowcode_clob field, with nothing packed between BeginPack and EndPack.
        /// </summary>
        private IList<StockCodeClobInfo> ptacctallowcode_clob_list;
        /// <summary>
        /// 证券代码集合XML
        /// 类型:  `System.Collections.Generic.IList<StockCodeClobInfo>`
        /// </summary>
        public IList<StockCodeClobInfo> StockCodeClob
        { 
            get { return this.ptacctallowcode_clob_list; }
            set { this.ptacctallowcode_clob_list = value; }
        }


        /// <summary>
        /// Fixed function number for this request; it does not depend on any property value.
        /// </summary>
        public int FunctionNo
        {
            get { return 368017; }
        }

        /// <summary>
        /// The wire names differ from the property names, for example TargetpoolId goes out as
        /// targetpool_id and EnPtassetType as en_ptasset_type. Renaming a property therefore leaves
        /// the packet unchanged, while renaming a string here changes the packet.
        /// </summary>
        public void InitParams(IT2Packer packer)
        {
          
          //md_id
          packer.AddField("menu_id",SocketDataType.Integer,MenuId);
         
          //分支机构
          packer.AddField("branch_no",SocketDataType.Integer,BranchNo);
         
          //操作标识
          packer.AddField("audit_action",SocketDataType.Character,AuditAction);
         
          //操作
          packer.AddField("action_in",SocketDataType.Integer,ActionIn);
         
          //标的池编号
          packer.AddField("targetpool_id",SocketDataType.Integer,TargetpoolId);
         
          //标的池名称
          packer.AddField("targetpool_name",SocketDataType.String,64,TargetpoolName);
         
          //标的池类型
          packer.AddField("targetpool_type",SocketDataType.Character,TargetpoolType);
         
          //操控强度
          packer.AddField("ptcontrol_kind",SocketDataType.Character,PtcontrolKind);
         
          //适用账户
          packer.AddField("account_no",SocketDataType.String,18,AccountNo);
         
          //账户级别
          packer.AddField("account_level",SocketDataType.Character,AccountLevel);
         
          //产品单元
          packer.AddField("prod_account",SocketDataType.String,18,ProdAccount);
         
          //开始日期
          packer.AddField("begin_date",SocketDataType.Integer,BeginDate);
         
          //结束日期
          packer.AddField("end_date",SocketDataType.Integer,EndDate);
         
          //标的池状态
          packer.AddField("pool_status",SocketDataType.Character,PoolStatus);
         
          //标的池关联模板号
          packer.AddField("en_ptasset_type",SocketDataType.String,32,EnPtassetType);
         
          //标的池子模板号
          packer.AddField("en_ptasset_type_detail",SocketDataType.String,2000,EnPtassetTypeDetail);
         
          //是否有效
          packer.AddField("valid_flag",SocketDataType.Character,1,ValidFlag);
         
          //审核状态
          packer.AddField("verify_status",SocketDataType.Character,1,VerifyStatus);
         
          //标的池说明
          packer.AddField("remark",SocketDataType.String,2000,Remark);

          // ActionIn 5 skips the stock-code CLOB entirely, so for that action StockCodeClob may
          // stay null. For any other value, including the default 0, the list is enumerated and
          // must be set.
          if (ActionIn != 5)
          {
              // A separate packer builds the nested dataset. Its fields therefore stay out of the
              // outer packet until its finished buffer is added there as one Clob value.
              T2Packer clobPacker = new T2Packer();
              clobPacker.BeginPack();
              // Each element adds exchange_type, stock_code and poolcode_status again, in that
              // order. For example, two elements produce six field additions inside the one nested
              // pack.
              foreach ( StockCodeClobInfo temp in StockCodeClob)
              {
                   //市场类型
                    clobPacker.AddField("exchange_type", SocketDataType.String, 4, temp.ExchangeType);

                   //证券代码
                    clobPacker.AddField("stock_code", SocketDataType.String, 6, temp.StockCode);

                   //代码状态
                    clobPacker.AddField("poolcode_status", SocketDataType.Character, 1, temp.PoolCodeStatus);
                
              }
             // EndPack closes the nested pack before PackerBuffer is read on the next line.
             // Reading the buffer only after this call is the order the code keeps.
             clobPacker.EndPack();
              //证券代码集合XML
              packer.AddField("ptacctallowcode_clob",SocketDataType.Clob,clobPacker.PackerBuffer);
          }
        }

            /// <summary>
            /// Builds JSON-like text from the scalar fields with every value quoted, so MenuId 12
            /// becomes "MenuId":"12". Values are inserted as they are. The stock-code list and
            /// PtacctallowcodeClob are not included.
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
                builder.Append(@",""TargetpoolName"":""" + TargetpoolName + @"""");
                builder.Append(@",""TargetpoolType"":""" + TargetpoolType + @"""");
                builder.Append(@",""PtcontrolKind"":""" + PtcontrolKind + @"""");
                builder.Append(@",""AccountNo"":""" + AccountNo + @"""");
                builder.Append(@",""AccountLevel"":""" + AccountLevel + @"""");
                builder.Append(@",""ProdAccount"":""" + ProdAccount + @"""");
                builder.Append(@",""BeginDate"":""" + BeginDate + @"""");
                builder.Append(@",""EndDate"":""" + EndDate + @"""");
                builder.Append(@",""PoolStatus"":""" + PoolStatus + @"""");
                builder.Append(@",""EnPtassetType"":""" + EnPtassetType + @"""");
                builder.Append(@",""EnPtassetTypeDetail"":""" + EnPtassetTypeDetail + @"""");
                builder.Append(@",""ValidFlag"":""" + ValidFlag + @"""");
                builder.Append(@",""VerifyStatus"":""" + VerifyStatus + @"""");
                builder.Append(@",""Remark"":""" + Remark + @"""");
                builder.Append("}");
                return builder.ToString();
            }

}

}
