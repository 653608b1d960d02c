namespace ServerAdmin
{
    /// <summary>
    /// None is 0 and the default; values run in order to DcPrice=6, so inserting a member renumbers
    /// the later ones.
    /// </summary>
    public enum PriceGrantType
    {
        /// <summary>
        /// 无(不设置可见内容)
        /// </summary>
        None,
        /// <summary>
        /// 进货价 
        /// </summary>
        InPrice,
        /// <summary>
        /// 成本价
        /// </summary>
        CostPrice,
        /// <summary>
        /// 零售价
        /// </summary>
        SalePrice,
        /// <summary>
        /// 批发价
        /// </summary>
        WsPrice,
        /// <summary>
        /// 会员价
        /// </summary>
        VipPrice,
        /// <summary>
        /// 促销价
        /// </summary>
        DcPrice
    }
}
