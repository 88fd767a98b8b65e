namespace SelbeDor.Web
{
    using Microsoft.Win32;
    using System;

    public class UrlGroup<T>
    {
        private string _registKeyName;
        private string _registRecommendUrlValueName;

        public string RegistKeyName
        {
            get
            {
                return this._registKeyName;
            }
            set
            {
                this._registKeyName = value;
            }
        }

        public string RegistRecommendUrlValueName
        {
            get
            {
                return this._registRecommendUrlValueName;
            }
            set
            {
                this._registRecommendUrlValueName = value;
            }
        }

        /// <summary>
        /// Each get reads the registry again, so a value saved by another instance is picked up.
        /// </summary>
        public string RecommendUrl
        {
            get
            {
                return this.LoadRecommendUrl();
            }
            set
            {
                this.SaveAsRecommandUrl(value);
            }
        }

        public int Count
        {
            get
            {
                // If T is not an enum type, Enum.GetValues throws ArgumentException.
                return (int) Enum.GetValues(typeof(T)).GetLongLength(0);
            }
        }

        public UrlGroup()
        {
        }

        public virtual string GetUrl(int index)
        {
            Array values = Enum.GetValues(typeof(T));
            if ((index < 0) || (index >= values.Length))
            {
                return null;
            }
            return ToUrlFormat(values.GetValue(index).ToString());
        }

        public virtual string GetNextUrl(string url)
        {
            int count = this.Count;
            if (count == 0)
            {
                return null;
            }
            int index = this.FindUrl(url);
            // An unknown URL gets index -1, so the result is the first URL. With 3 members, index
            // 2 wraps to (2+1)%3 = 0.
            return this.GetUrl((index + 1) % count);
        }

        public virtual int FindUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return -1;
            }
            string name = ToEnumDataFromat(url);
            string[] names = Enum.GetNames(typeof(T));
            for (int i = 0; i < names.Length; i++)
            {
                // Names are matched without regard to case, and the first match wins.
                if (string.Compare(names[i], name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public virtual string ReportBadUrl()
        {
            string url = this.GetNextUrl(this.RecommendUrl);
            this.SaveAsRecommandUrl(url);
            return url;
        }

        protected virtual void SaveAsRecommandUrl(string url)
        {
            // If either registry name is empty, the value is silently not saved.
            if (string.IsNullOrEmpty(this._registKeyName) || string.IsNullOrEmpty(this._registRecommendUrlValueName))
            {
                return;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(this._registKeyName))
            {
                if (key != null)
                {
                    // A null URL is stored as an empty string, which LoadRecommendUrl then treats
                    // as unset.
                    key.SetValue(this._registRecommendUrlValueName, url ?? string.Empty);
                }
            }
        }

        protected virtual string LoadRecommendUrl()
        {
            string url = null;
            if (!string.IsNullOrEmpty(this._registKeyName) && !string.IsNullOrEmpty(this._registRecommendUrlValueName))
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(this._registKeyName))
                {
                    if (key != null)
                    {
                        // A missing value, or one that is not a string, leaves url null, which
                        // brings in the fallback below.
                        url = key.GetValue(this._registRecommendUrlValueName) as string;
                    }
                }
            }
            if (string.IsNullOrEmpty(url))
            {
                // This returns null if T has no members.
                url = this.GetUrl(0);
            }
            return url;
        }

        public static string ToUrlFormat(string enumDateFormat)
        {
            if (string.IsNullOrEmpty(enumDateFormat))
            {
                return string.Empty;
            }
            return "http://" + enumDateFormat.Replace('_', '.');
        }

        public static string ToEnumDataFromat(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            string result = url.Trim();
            if (result.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                result = result.Substring(7);
            }
            result = result.TrimEnd('/');
            return result.Replace('.', '_');
        }
    }
}
