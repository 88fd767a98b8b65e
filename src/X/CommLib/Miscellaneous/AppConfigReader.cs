/*
 * Reads appSettings entries from a .NET configuration file and converts them to typed values. A
 * reader is built from a file path or from the entry assembly's own .config file, and the
 * constructor throws when no Configuration was loaded. Each typed getter passes the raw setting
 * text, null for a missing key, to a converter that parses it and falls back to the caller's
 * default on failure. Reads of the settings collection are serialized on SyncRoot.
 */
using System;
using System.Configuration;
using System.Reflection;
using X.Log;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// Configuration文件读取器，请把引用 System.Configuration
    /// 并且配置文件名为便于区分，可以改为以该类名开始
    /// </summary>
    public partial class AppConfigReader
    {
        #region 变量
        /// <summary>
        /// 配置文件
        /// </summary>
        protected readonly Configuration Configuration;

        /// <summary>
        /// 自身锁
        /// </summary>
        protected readonly object SyncRoot;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="configuration">配置文件</param>
        protected AppConfigReader(Configuration configuration)
        {
            this.SyncRoot = new object();

            this.Configuration = configuration;

            if (configuration != null)
            {
                Log.Info("加载配置文件成功:{0}", this.Configuration.FilePath);
            }
            else
            {
                Log.Warn("加载配置文件失败");
                // A null configuration, such as the one LoadConfiguration returns for an empty
                // path, ends construction with this exception.
                throw new Exception("加载配置文件失败:");
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appFile">配置文件</param>
        public AppConfigReader(string appFile)
            : this(LoadConfiguration(appFile))
        {
        }

        /// <summary>
        /// 构造函数由当前程序的配置文件加载
        /// </summary>
        public AppConfigReader()
            : this(LoadCurrentConfiguration())
        {

        }
        #endregion

        /// <summary>
        /// 应用程序设置集合
        /// </summary>
        protected KeyValueConfigurationCollection AppSettings
        {
            get { return this.Configuration.AppSettings.Settings; }
        }

        /// <summary>
        /// 获得应用程序设置集合中指定主键名的布尔值
        /// </summary>
        /// <param name="keyName">主键名</param>
        /// <param name="defValue">默认头</param>
        /// <returns>指定应用程序设置</returns>
        public bool GetAppBool(string keyName, bool defValue = false)
        {
            return GetAppValue(keyName, input =>
            {
                bool b;

                // bool.TryParse accepts True or false in any letter case; text such as 1 or yes
                // gives defValue.
                if (!bool.TryParse(input, out b))
                    b = defValue;

                return b;
            }, defValue);
        }

        /// <summary>
        /// 获得应用程序设置集合中指定主键名的双精度浮点数
        /// </summary>
        /// <param name="keyName">主键名</param>
        /// <param name="defValue">默认头</param>
        /// <returns>指定应用程序设置</returns>
        public double GetAppDouble(string keyName, double defValue)
        {
            return GetAppValue(keyName, input =>
            {
                double d;

                // Parsed in the current culture, so 1.5 can fall back to defValue where the
                // decimal separator is a comma.
                if (!double.TryParse(input, out d))
                    d = defValue;

                return d;
            }, defValue);
        }

        /// <summary>
        /// 获得应用程序设置集合中指定主键名的整数
        /// </summary>
        /// <param name="keyName">主键名</param>
        /// <param name="defValue">默认头</param>
        /// <returns>指定应用程序设置</returns>
        public int GetAppInt(string keyName, int defValue)
        {
            return GetAppValue(keyName, input =>
            {
                int n;

                // Surrounding whitespace is allowed, so " 12 " gives 12. abc, a missing key or a
                // value beyond Int32 range gives defValue.
                if (!int.TryParse(input, out n))
                    n = defValue;

                return n;
            }, defValue);
        }

        /// <summary>
        /// 获得应用程序设置集合中指定主键名的字符串
        /// </summary>
        /// <param name="keyName">主键名</param>
        /// <param name="defValue">默认头</param>
        /// <returns>指定应用程序设置</returns>  
        public string GetAppString(string keyName, string defValue = "")
        {
            return GetAppValue(keyName, input =>
            {
                var s = input;

                // Only a missing key gives defValue; a key with an empty value returns the empty
                // string.
                if (s == null)
                    s = defValue;

                return s;
            }, defValue);
        }

        /// <summary>
        /// 获得应用程序设置集合中指定主键名的时间配置项
        /// </summary>
        /// <param name="keyName">主键名</param>
        /// <param name="defValue">默认头</param>
        /// <returns>指定应用程序设置</returns>  
        public TimeSpan GetAppTimSpan(string keyName, TimeSpan defValue)
        {
            return GetAppValue(keyName, input =>
            {
                TimeSpan t;

                // Text such as 00:30:00 gives 30 minutes, while a bare 5 parses as 5 days.
                if (!TimeSpan.TryParse(input, out t))
                    t = defValue;

                return t;
            }, defValue);
        }

        /// <summary>
        /// 获得应用程序设置集合中指定主键名的无符号整数
        /// </summary>
        /// <param name="keyName">主键名</param>
        /// <param name="defValue">默认头</param>
        /// <returns>指定应用程序设置</returns>
        public uint GetAppUint(string keyName, uint defValue)
        {
            return GetAppValue(keyName, input =>
            {
                uint n;

                // A negative number fails to parse and gives defValue.
                if (!uint.TryParse(input, out n))
                    n = defValue;

                return n;
            }, defValue);
        }

        /// <summary>
        /// 获得应用程序设置集合中指定主键名的字符串
        /// </summary>
        /// <param name="keyName">主键名</param>
        /// <param name="defValue">默认头</param>
        /// <returns>指定应用程序设置</returns>  
        public T GetAppValue<T>(string keyName, Converter<string, T> converter, T defValue = default(T))
        {
            // The converter receives null for a missing key and decides the result itself; the
            // typed getters above map that case to their default.
            return converter(GetAppValueString(keyName));
        }

        /// <summary>
        /// 获得应用程序设置的原文; null where the key is missing
        /// </summary>
        protected string GetAppValueString(string keyName)
        {
            lock (this.SyncRoot)
            {
                // The collection indexer gives null for a key that is not present.
                KeyValueConfigurationElement setting = this.AppSettings[keyName];
                return setting == null ? null : setting.Value;
            }
        }

        /// <summary>
        /// 加载配置文件根据应用程序默认配
        /// </summary>
        /// <returns></returns>
        protected static Configuration LoadConfiguration(string appFile = null)
        {
            if (!string.IsNullOrEmpty(appFile))
            {
                ExeConfigurationFileMap map = new ExeConfigurationFileMap
                {
                    ExeConfigFilename = @appFile

                };

                // Reads the given file as the application configuration, with no per-user
                // overrides.
                return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            }

            // A null or empty appFile yields null, which the constructor rejects.
            return null;
        }
        /// <summary>
        /// 加载配置文件根据应用程序默认配
        /// </summary>
        /// <returns></returns>
        private static Configuration LoadCurrentConfiguration()
        {
            // For example, an entry assembly at app.exe gives app.exe.config.
            return LoadConfiguration(Assembly.GetEntryAssembly().Location + ".config");
        }
    }
}
