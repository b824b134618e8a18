namespace PBOX.TargetPoolArg.Models
{
    /// <summary>
    /// 账户级别
    /// </summary>
    public enum AccountLevelType : int
    {
        /// <summary>
        /// 交易单元
        /// </summary>
        TradeUnit = 48,
        /// <summary>
        /// 投资账户
        /// </summary>
        InvestAccount = 49 ,
        /// <summary>
        /// 产品
        /// </summary>
        Product = 50,
        /// <summary>
        /// 产品组
        /// </summary>
        ProductGroup = 51,
        /// <summary>
        /// 公司
        /// </summary>
        Company = 52
    }
}
