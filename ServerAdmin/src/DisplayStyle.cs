using System;

namespace ServerAdmin
{
    /// <summary>
    /// None is 0 and the default; inserting members renumbers those after.
    /// </summary>
    public enum DisplayStyle
    {
        /// <summary>
        /// 不设置
        /// </summary>
        None,
        /// <summary>
        /// 品牌
        /// </summary>
        Item,
        /// <summary>
        /// 功能
        /// </summary>
        Func,
        /// <summary>
        /// 类型
        /// </summary>
        Cls
    }
}
