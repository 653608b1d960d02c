namespace ServerAdmin
{
    /// <summary>
    /// Only 0 and 2 are named; casting 1 gives an unnamed value.
    /// </summary>
    public enum CheckedStyle
    { 
        /// <summary>
        /// 靠左
        /// </summary>
        Left=0,
        /// <summary>
        /// 靠底
        /// </summary>
        Bottom=2
    }
}
