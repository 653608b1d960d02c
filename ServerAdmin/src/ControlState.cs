namespace ServerAdmin
{
    /// <summary>
    /// Implicit values from 0; an unset field is Normal.
    /// </summary>
    internal enum ControlState
    { 
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 悬停
        /// </summary>
        Hover,
        /// <summary>
        /// 按下
        /// </summary>
        Pressed,
        /// <summary>
        /// 获得焦点
        /// </summary>
        Focused
    }
}
