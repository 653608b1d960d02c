namespace ServerAdmin
{
    /// <summary>
    /// Implicit values run None=0 through BottomLeftOrTopRight=10. Each names one shape and is not
    /// a flag, so values cannot be combined with |.
    /// </summary>
    public enum RoundStyle
    {		
        /// <summary>
        /// 无
        /// </summary>
        None, 
        /// <summary>
        /// 整体
        /// </summary>
        All, 
        /// <summary>
        /// 靠左
        /// </summary>
        Left, 
        /// <summary>
        /// 靠右
        /// </summary>
        Right, 
        /// <summary>
        /// 靠上
        /// </summary>
        Top, 
        /// <summary>
        /// 靠底
        /// </summary>
        Bottom,
        /// <summary>
        /// 左上
        /// </summary>
		TopLeft,
        /// <summary>
        /// 右上
        /// </summary>
		TopRight,
        /// <summary>
        /// 右下
        /// </summary>
        BottomRight,
        /// <summary>
        /// 左下
        /// </summary>
        BottomLeft,
        /// <summary>
        /// 左下和右上均圆角
        /// </summary>
		BottomLeftOrTopRight
    }
}
