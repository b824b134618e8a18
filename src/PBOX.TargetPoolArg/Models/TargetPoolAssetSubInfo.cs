namespace PBOX.TargetPoolArg.Models
{
    /// <summary>
    /// 标的池资产子类
    /// </summary>
    public class TargetPoolAssetSubInfo
    {
        /// <summary>
        /// 资产类别
        /// </summary>
        public string AssetType { get; set; }

        /// <summary>
        /// 资产子类
        /// </summary>
        public string AssetSubType { get; set; }
    }
}
