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
    }
}
