namespace ServerAdmin
{
    /// <summary>
    /// None is 0, so an unset filter means no filtering.
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// 不过滤
        /// </summary>
        None,
        /// <summary>
        /// 供应商
        /// </summary>
        Supplier,
        /// <summary>
        /// 类型
        /// </summary>
        Cls,
        /// <summary>
        /// 品牌
        /// </summary>
        Brand
    }

}
