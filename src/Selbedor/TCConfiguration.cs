using System;
using System.Configuration; 

namespace SelbeDor
{
    /// <summary>
    /// SelbeDor.NET framework class for Configuration Management.
    /// </summary>
    /// <example>
    /// Configuration
    /// <code>
    /// string v = new TCConfiguration(configFileName).GetString("key");
    /// </code>
    /// </example>
    public partial class TCConfiguration
    {
        #region Defines

        /// <summary>
        /// Null until Initialize runs. After the parameterless constructor, every Get and Set call
        /// throws NullReferenceException until Initialize is called.
        /// </summary>
        private Configuration Config;

        #endregion

        #region Constructor

        /// <summary>
        ///  Create an instance of this class.
        /// </summary>
        public TCConfiguration()
        { }

        /// <summary>
        ///  Create an instance of this class with a specified configfile.
        /// </summary>
        public TCConfiguration(string configFileName)
        {
            Initialize(configFileName);
        }

        #endregion

        #region Properties

        private string _configFileName;
        /// <summary>
        /// ConfigFileName
        /// </summary>
        public string ConfigFileName
        {
            get { return _configFileName; }
            set { _configFileName = value; }
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Init the manager with a specified config file path
        /// </summary>
        /// <param name="fileName">Config File Path</param>
        public void Initialize(string fileName)
        {
            // ConfigurationUserLevel.None reads only this file, with no per-user layers; SetValue
            // saves to it.
            Config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap() { ExeConfigFilename = fileName }, ConfigurationUserLevel.None);
       }

        #endregion

        #region Get Config Values
        /// <summary>
        /// Get Config Value By Key
        /// </summary>
        /// <param name="key">key</param>
        public string GetString(string key)
        {
            return GetString(key, false);
        }

        /// <summary>
        /// Get Config Value By Key
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="secure">secure</param>
        public string GetString(string key, bool secure)
        {
            string format_key = FormateKey(key);
             
            // The lookup and the error message both use the key after FormateKey.
            if (Config.AppSettings.Settings[format_key] == null)
                throw new ApplicationException("Key not found:" + format_key);

            string v = Config.AppSettings.Settings[format_key].Value;

            // An empty value comes back as null, not as "".
            if (String.IsNullOrEmpty(v))
                return null;

            // A value "#{Other}" is replaced by the value of key Other, resolved again the same
            // way. For example, A="#{B}" and B="5" give "5" for A. A cycle such as A="#{A}"
            // recurses until the stack overflows.
            if (v.StartsWith("#{") && v.EndsWith("}"))
            {
                // TrimStart strips every leading '#' and '{', so "#{#x}" looks up "x".
                string otherKey = v.TrimStart(new char[] { '#', '{' });
                otherKey = otherKey.TrimEnd(new char[] { '}' });
                v = GetString(otherKey, secure);
            }
            return v;
        }

        /// <summary>
        /// Get Config Value By Key
        /// </summary>
        /// <param name="key">key</param>
        public int GetInt(string key)
        {
            string v = GetString(key);
            if (v == null || v.Trim() == "")
                throw new ApplicationException("A not empty value expected for key:" + key);

            try
            {
                // Only FormatException is wrapped. A number out of Int32 range, such as
                // "3000000000", surfaces as OverflowException.
                return Convert.ToInt32(v);
            }
            catch (FormatException fe)
            {
                throw new ApplicationException("Configuration Value not a number:" + v, fe);
            }
        }

        /// <summary>
        /// Get Config Value By Key
        /// </summary>
        /// <param name="key">key</param>
        public bool GetBoolean(string key)
        {
            string v = GetString(key);
            // "Y" and "N" are case-sensitive, while "true" and "false" match in any case. An empty
            // value (null) reaches the throw.
            if ("Y".Equals(v))
            {
                return true;
            }
            else if ("N".Equals(v))
            {
                return false;
            }
            if ("True".Equals(v, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else if ("False".Equals(v, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            else
            {
                throw new ApplicationException("Configuration Value not a boolean:" + v);
            }
        }

        /// <summary>
        /// Get Config Value By Key
        /// </summary>
        /// <param name="key">key</param>
        public DateTime GetDateTime(string key)
        {
            return GetDateTime(key, false);
        }

        /// <summary>
        /// Get Config Value By Key
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="secure">secure</param>
        public DateTime GetDateTime(string key, bool secure)
        {
            string v = GetString(key, secure);
            // Parsed with the current culture. An empty value gives DateTime.MinValue, because
            // Convert.ToDateTime(null) returns it.
            return Convert.ToDateTime(v);
        }

        /// <summary>
        /// Get Config Value By Key
        /// </summary>
        /// <param name="key">key</param>
        public TimeSpan GetTimeSpan(string key)
        {
            string v = GetString(key);
            // An empty value throws ArgumentNullException. Expected form is [d.]hh:mm[:ss], e.g.
            // "00:01:30" is 90 seconds.
            return TimeSpan.Parse(v);
        }
        #endregion

        #region Set Config Values
        /// <summary>
        /// Set a Config string value
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">config value</param>
        public void SetValue(string key, object value)
        {
            SetValue(key, value, false);
        }

        /// <summary>
        /// Set a Config string value
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">config value</param>
        /// <param name="secure">secure</param>
        public void SetValue(string key, object value, bool secure)
        {
            string format_key = FormateKey(key);
            // The key must already exist in the file: a missing key throws NullReferenceException
            // rather than being added. A null value throws too. The file is saved at once.
            Config.AppSettings.Settings[format_key].Value = value.ToString();
            Config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// The key as the file holds it: without surrounding spaces.
        /// </summary>
        private static string FormateKey(string key)
        {
            return key.Trim();
        }

        #endregion
    }
}
