namespace PBOX.TargetPoolArg.Models
{
    /// <summary>
    /// 附加条件的类型
    /// </summary>
    public enum ControlType
    {
        /// <summary>
        /// 未定义
        /// </summary>
        Unkown=0, 
        /// <summary>
        /// 资产类别
        /// </summary>
        AssetType=1,
        /// <summary>
        /// 期货品种
        /// </summary>
        CodeType=2
    }
}
