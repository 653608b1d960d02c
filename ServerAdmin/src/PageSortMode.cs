namespace ServerAdmin
{
    /// <summary>
    /// NoSort is 0, so an unset mode means no sorting.
    /// </summary>
    public enum PageSortMode
    {
        /// <summary>
        /// 不排序
        /// </summary>
        NoSort,
        /// <summary>
        /// 整个查询结果集排序
        /// </summary>
        AllPage,
        /// <summary>
        /// 此页查询结果集排序
        /// </summary>
        ThisPage
    }
}
