/*
 * Exposes one work command per backend function, listed in the property summaries. Each command
 * passes its typed request to HsufContext.ApiHandler.Execute with the matching response type, then
 * returns either that response's info list or its single info object. Each getter builds a new
 * WorkCommand on every read, so a caller that needs one command instance must keep the returned
 * object. MenuId is the only state here, and it is stored on _Context._ rather than in a field of
 * this class.
 */
using System.Collections.ObjectModel;

using HSUF.Framework;
using HSUF.Wpf.Core.Threading;

using PBOX.TargetPoolArg.Sdk.Model;
using PBOX.TargetPoolArg.Sdk.Request;
using PBOX.TargetPoolArg.Sdk.Response;

namespace PBOX.TargetPoolArg.Sdk.Command
{
    /// <summary>
    /// 命令管理
    /// </summary>
    public class CommandManager
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId
        {
            // Reads and writes go straight through to _Context._, so this class keeps no copy of
            // the value.
            get { return _Context._.MenuId; }
            set { _Context._.MenuId = value; }
        }

        /// <summary>
        /// 查询定向池产品列表
        /// </summary>
        public IWorkCommand<F360515_Request, ObservableCollection<F360515_Info>> F360515_Command
        {
            get
            {
                // The lambda runs only when the command is executed, and it receives the request
                // as o.
                return new WorkCommand<F360515_Request, ObservableCollection<F360515_Info>>(o =>
                {
                    // The response's ObservableCollection is returned as it stands, filled by
                    // F360515_Response.Parser, which adds one item per call.
                    return HsufContext.ApiHandler.Execute<F360515_Response>(o).F360515_InfoList;
                });
            }
        }
        /// <summary>
        /// 定向池产品配置信息列表查询
        /// </summary>
        public IWorkCommand<F368016_Request, ObservableCollection<F368016_Info>> F368016_Command
        {
            get
            {
                return new WorkCommand<F368016_Request, ObservableCollection<F368016_Info>>(o =>
                {
                    // These F368016_Info records are the source that ControlTypeResolver and
                    // EnStockCodeResolver map into TargetPoolInfo.
                    return HsufContext.ApiHandler.Execute<F368016_Response>(o).F368016_InfoList;
                });
            }
        }
        /// <summary>
        /// 定向池产品配置同步
        /// </summary>
        public IWorkCommand<F368017_Request, F368017_Info> F368017_Command
        {
            get
            {
                // Unlike the list commands, this one returns the response's single F368017_Info.
                return
                    new WorkCommand<F368017_Request, F368017_Info>(o =>
                    {
                        return HsufContext.ApiHandler.Execute<F368017_Response>(o).F368017_Info;
                    });
            }
        }
        /// <summary>
        /// 查询定向池管理产品的分配列表
        /// </summary>
        public IWorkCommand<F360516_Request, ObservableCollection<F360516_Info>> F360516_Command
        {
            get
            {
                return
                    new WorkCommand<F360516_Request, ObservableCollection<F360516_Info>>(o =>
                    {
                        // Returns the collection held by F360516_Response without copying it into
                        // a new list.
                        return
                            HsufContext.ApiHandler.Execute<F360516_Response>(o).F360516_InfoList;
                    });
            }
        }
        /// <summary>
        /// 查询定向池产品总资金
        /// </summary>
        public IWorkCommand<F360530_Request, ObservableCollection<F360530_Info>> F360530_Command
        {
            get
            {
                return
                    new WorkCommand<F360530_Request, ObservableCollection<F360530_Info>>(o =>
                    {
                        // Same pattern as the other list commands, returning the response's
                        // F360530_InfoList.
                        return
                            HsufContext.ApiHandler.Execute<F360530_Response>(o).F360530_InfoList;
                    });
            }
        }
        /// <summary>
        /// 查询定向池产品私募业绩计提列表 
        /// </summary>
        public IWorkCommand<F360604_Request, ObservableCollection<F360604_Info>> F360604_Command
        {
            get
            {
                return
                    new WorkCommand<F360604_Request, ObservableCollection<F360604_Info>>(o =>
                    {
                        // Returns the response's F360604_InfoList directly.
                        return
                            HsufContext.ApiHandler.Execute<F360604_Response>(o).F360604_InfoList;
                    });
            }
        }
        /// <summary>
        /// 私募定向池管理产品参数查询
        /// </summary>
        public IWorkCommand<F368018_Request, F368018_Info> F368018_Command
        {
            get
            {
                return
                    new WorkCommand<F368018_Request, F368018_Info>(o =>
                    {
                        // Returns the response's single F368018_Info rather than a list.
                        return
                            HsufContext.ApiHandler.Execute<F368018_Response>(o).F368018_Info;
                    });
            }
        }
        /// <summary>
        /// 查询业务参数
        /// </summary>
        public IWorkCommand<F110145_Request, F110145_Info> F110145_Command
        {
            get
            {
                return
                    new WorkCommand<F110145_Request, F110145_Info>(o =>
                    {
                        // F110145_Response creates its F110145_Info in its constructor, so this
                        // value is not null unless Parser(object) replaced it with null.
                        return
                            HsufContext.ApiHandler.Execute<F110145_Response>(o).F110145_Info;
                    });
            }
        }
        /// <summary>
        ///   查询部门信息
        /// </summary>
        public IWorkCommand<F120061_Request, ObservableCollection<F120061_Info>> F120061_Command
        {
            get
            {
                return
                    new WorkCommand<F120061_Request, ObservableCollection<F120061_Info>>(o =>
                    {
                        // Returns the department list from F120061_Response, with one F120061_Info
                        // per parsed row.
                        return
                            HsufContext.ApiHandler.Execute<F120061_Response>(o).F120061_InfoList;
                    });
            }
        }
    }
}
