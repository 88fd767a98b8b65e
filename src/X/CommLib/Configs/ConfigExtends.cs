using System.Configuration;

namespace X.CommLib.Configs
{
    public static class ConfigExtends
    {
        /// <summary>
        /// The appSettings value of the key in the config file of the program or assembly at the
        /// path (its file plus ".config"); empty where it has none.
        /// </summary>
        public static string ConfigValue(this string key, string configPath)
        {
            var setting = ConfigurationManager.OpenExeConfiguration(configPath).AppSettings.Settings[key];
            return setting == null ? string.Empty : setting.Value;
        }
    
        /// <summary>
        /// The appSettings value of the key in the program's own config file, read from the file
        /// itself (under Mono, a SOAP client can leave ConfigurationManager.AppSettings empty in a
        /// second application domain); null where it has none.
        /// </summary>
        public static string AppSetting(this string key)
        {
            var setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key];
            return setting == null ? null : setting.Value;
        }
    }
}
