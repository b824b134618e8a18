namespace PBOX.TargetPoolArg.Models
{
    /// <summary>
    /// 账户信息
    /// </summary>
    public class AcctInfo
    {
        /// <summary>
        /// 账户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 账户编号
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 营业部号
        /// </summary>
        public int BranchNo { get; set; }
    }
}
