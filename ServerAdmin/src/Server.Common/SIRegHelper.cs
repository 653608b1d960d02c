/*
 * Wraps Registry.SetValue and GetValue with string values, turning a null value into an empty
 * string on write.
 */
using Microsoft.Win32;

namespace Server.Common
{
    /// <summary>
    /// 注册表读写，路径为完整的 HKEY_LOCAL_MACHINE\... 形式
    /// </summary>
    public static class SIRegHelper
    {
        public static void SetRegistryKey(string path, string name, string value)
        {
            Registry.SetValue(path, name, value ?? string.Empty);
        }

        public static string GetRegistryKey(string path, string name, string defaultValue)
        {
            object value = Registry.GetValue(path, name, defaultValue);
            // Registry.GetValue gives null for a missing key and the default for a missing value,
            // so both cases end in defaultValue.
            return value == null ? defaultValue : value.ToString();
        }
    }
}
