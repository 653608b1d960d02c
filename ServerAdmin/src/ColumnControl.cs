namespace ServerAdmin
{
    /// <summary>
    /// Values are explicit, so reordering members keeps each number.
    /// </summary>
    public enum ColumnControl
    {
        /// <summary>
        /// 输入框
        /// </summary>
        TextBox=0,
        /// <summary>
        /// 复合框
        /// </summary>
        CombBox= 1,
        /// <summary>
        /// 按钮
        /// </summary>
        Button= 2,
        /// <summary>
        /// 复选框
        /// </summary>
        CheckBox = 3
    }
}
