using System;

namespace ServerAdmin
{
    /// <summary>
    /// Implicit values run Text=0 to Rate=7, so an unset value is Text. Inserting a member shifts
    /// every later number.
    /// </summary>
    public enum GlobalFormatType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text, 
        /// <summary>
        /// 日期
        /// </summary>
        Date, 
        /// <summary>
        /// 日期和时间
        /// </summary>
        DateTime,
        /// <summary>
        /// 数量
        /// </summary>
        Quantity,
        /// <summary>
        /// 金额
        /// </summary>
        Money,
        /// <summary>
        /// 价格
        /// </summary>
        Price,
        /// <summary>
        /// 折扣
        /// </summary>
        Percent,
        /// <summary>
        /// 利率
        /// </summary>
        Rate
    }
}
