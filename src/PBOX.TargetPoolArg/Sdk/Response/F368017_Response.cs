/*
 * Holds the single F368017_Info of query 368017, and only targetpool_id is read from the unpacker.
 */
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using PBOX.TargetPoolArg.Sdk.Model;

namespace PBOX.TargetPoolArg.Sdk.Response
{
    /// <summary>
    /// 标的池查询附加信息
    /// </summary>
    public class F368017_Response : IResponse
    {
        private F368017_Info _F368017_Info;
        /// <summary>
        /// 功能号：368017
        /// 名称：标的池查询附加信息[非历史][API]
        /// 描述：标的池查询附加信息
        /// </summary>
        public F368017_Response()
        {
            F368017_Info = new F368017_Info();
        }
        /// <summary>
        /// 标的池查询附加信息结构体
        /// </summary>
        public F368017_Info F368017_Info
        {
            get
            {
                return this._F368017_Info;
            }
            set
            {
                this._F368017_Info = value;
            }
        }
        /// <summary>
        /// 反构造Reponse结构体 
        /// </summary>
        public void Parser(IT2UnPacker unpacker)
        {
            F368017_Info info = new F368017_Info();
			info.TargetPoolId=unpacker.GetInt("targetpool_id");//标的池编码
			
            // The info is replaced rather than appended, so after several Parser calls only the
            // last row's TargetPoolId remains.
            F368017_Info = info;
        }

        public void Parser(object info)
        {
            // A value that is not an F368017_Info throws InvalidCastException; null is stored as
            // is.
            F368017_Info = (F368017_Info)info;
        }
    }
}
