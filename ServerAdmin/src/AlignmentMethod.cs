namespace ServerAdmin
{
    /// <summary>
    /// Center is 0, so an unset value means centered.
    /// </summary>
    public enum AlignmentMethod
    { 
        /// <summary>
        /// 居中显示
        /// </summary>
        Center = 0,
        /// <summary>
        /// 靠左显示
        /// </summary>
        Left = 1,
        /// <summary>
        /// 靠右显示
        /// </summary>
        Right = 2
    }

}
