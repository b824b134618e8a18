/*
 * Holds one F368018_Info for call 368018, created empty in the constructor.
 */
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    /// <summary>
    /// 标的池资产配置新增、修改
    /// </summary>
    public class F368018_Response:IResponse
    {
        private F368018_Info _F368018_Info;
        /// <summary>
        /// 功能号：368018
        /// 名称：标的池资产配置新增、修改 [支持历史] [API]
        /// 描述：对标的池资产配置进行资产配置信息新增/修改
        /// </summary>
        public F368018_Info F368018_Info
        {
            get { return _F368018_Info; }
            set { _F368018_Info = value; }
        }

        public F368018_Response()
        {
            F368018_Info = new F368018_Info();
        }

        /// <summary>
        /// Neither overload reads its argument, so F368018_Info keeps the instance made in the
        /// constructor unless a caller assigns a new one.
        /// </summary>
        public void Parser(object info)
        {
          
        }

        public void Parser(IT2UnPacker unpacker)
        {
           
        }
    }
}
