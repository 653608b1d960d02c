/*
 * Converts loosely typed values, such as data row cells, to strings and ints without throwing.
 * Null and DBNull become empty, empty becomes the caller's default, and text that does not parse
 * becomes zero or the given default.
 */
namespace Server.Common
{
    /// <summary>
    /// 安全的类型转换
    /// </summary>
    public static class SIString
    {
        /// <summary>
        /// null 或 DBNull 返回空串，不去空格
        /// </summary>
        public static string TryStr(object value)
        {
            return TryStr(value, string.Empty);
        }

        /// <summary>
        /// null、DBNull 或空串返回默认值
        /// </summary>
        public static string TryStr(object value, string defaultValue)
        {
            string result = value == null || value is System.DBNull ? string.Empty : value.ToString();
            // Only the exact empty string falls back to the default; a value of " " is returned as
            // it is.
            return result == string.Empty ? defaultValue : result;
        }

        public static string TryToString(object value, string defaultValue)
        {
            return TryStr(value, defaultValue);
        }

        public static int TryInt(object value)
        {
            // For example " 42 " trims to "42" and gives 42, while "4.5", "abc", null and DBNull
            // all give 0.
            return TryStr(value).Trim().TryInt(0);
        }

        public static int TryInt(this string value, int defaultValue)
        {
            int result;
            return int.TryParse(value, out result) ? result : defaultValue;
        }
    }
}
