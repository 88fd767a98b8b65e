/*
 * Reads single values from the registry under HKEY_LOCAL_MACHINE and converts them to string, int,
 * bool or DateTime. Each reader opens the subkey by path and returns the default when the subkey
 * is missing. It lets GetValue supply the default when the value name is absent, and swallows any
 * exception.
 */
using System;
using Microsoft.Win32;

namespace SelbeDor
{
    /// <summary>
    /// 注册表操作
    /// </summary>
    public class RegistTable
    {
        public const string DefaultWebRegistKey = @"HKEY_CURRENT_USER\SoftWare\SelbeDor\Web";
        /// <summary>
        /// 获取注册表中某项的值，如果该项的值不存在，则返回默认值，如果有异常，返回null
        /// </summary>
        /// <param name="keyName">需要读取的项目名</param>
        /// <param name="valueName">需要读取的字段名</param>
        /// <param name="defaultValue">如果没有需要读取的值则，返回的默认值</param>
        /// <returns>返回注册表中某项的值:值存在；null:未知原因读取失败；defaultValue:未读取某项的值</returns>
        public static string GetStringValue(string keyName, string valueName, string defaultValue)
        {
            try
            {
                // keyName is opened as a path relative to this hive.
                RegistryKey root = Registry.LocalMachine;
                RegistryKey key1 = root.OpenSubKey(keyName);
                if (null == key1)
                {
                    // 未获取键值 
                    return defaultValue;
                }
                // When the value name is missing, GetValue hands back defaultValue, so the caller
                // gets its default here as well.
                object returnValue = key1.GetValue(valueName, defaultValue);
                return returnValue.ToString();
            }
            catch { }
            // Reached only after an exception, so unlike the other readers a failure here yields
            // null, not the default.
            return null;
        }
        public static int GetIntValue(string keyName, string valueName, int defaultValue)
        {
            try
            {
                RegistryKey root = Registry.LocalMachine;
                RegistryKey key1 = root.OpenSubKey(keyName);
                if (null == key1)
                {
                    // 未获取键值 
                    return defaultValue;
                }
                object returnValue = key1.GetValue(valueName, defaultValue);
                // A stored value that is not an integer string, such as "12a", throws in int.Parse
                // and falls back to defaultValue.
                return int.Parse(returnValue.ToString());
            }
            catch { }
            return defaultValue;
        }
        public static bool GetBooleanValue(string keyName, string valueName, bool defaultValue)
        {
            try
            {
                RegistryKey root = Registry.LocalMachine;
                RegistryKey key1 = root.OpenSubKey(keyName);
                if (null == key1)
                {
                    // 未获取键值 
                    return defaultValue;
                }
                object returnValue = key1.GetValue(valueName, defaultValue);
                // Matches "true" in any case; any other text, including "1", gives false.
                return returnValue.ToString().ToLower() == "true";
            }
            catch { }
            return defaultValue;
        }
        public static DateTime GetDateTimeValue(string keyName, string valueName, DateTime defaultValue)
        {
            try
            {
                RegistryKey root = Registry.LocalMachine;
                RegistryKey key1 = root.OpenSubKey(keyName);
                if (null == key1)
                    return defaultValue;
                object value = key1.GetValue(valueName, defaultValue);
                // Parsed with the current culture's date format; unparsable text falls back to
                // defaultValue.
                return DateTime.Parse(value.ToString());
            }
            catch { }
            return defaultValue;
        }
    }
}
