using Microsoft.Win32;

namespace SelbeDor
{
    public class SystemPaths
    {
        #region Private Fields (1) 

        private RegistryKey folders;

        #endregion Private Fields 

        #region Public Constructors (1) 

        /// <summary>
        /// The user's shell folders, as the registry keeps them.
        /// </summary>
        public SystemPaths()
        {
            folders = OpenRegistryPath(Registry.CurrentUser, @"software\microsoft\windows\currentversion\explorer\shell folders");
        }

        #endregion Public Constructors 

        #region Public Properties (1) 

        public string Desktop 
        {
            get 
            {
                return Customize("Desktop");
            }
        }

        #endregion Public Properties 

        #region Private Methods (1) 

        /// <summary>
        /// Returns null for any root and s.
        /// </summary>
        /// <summary>
        /// The key at the backslash-separated path under root; null where a part is missing.
        /// </summary>
        private RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            RegistryKey key = root;
            foreach (string part in s.Split('\\'))
            {
                key = key.OpenSubKey(part);
                if (key == null)
                    return null;
            }
            return key;
        }

        #endregion Private Methods 

        #region Public Methods (5) 

        /// <summary>
        /// The shell folder of that name; null where the registry holds none.
        /// </summary>
        public string Customize(string path)
        {
            return folders == null ? null : folders.GetValue(path) as string;
        }

        /// <summary>
        /// Cookies, MyDocuments (Personal), History and Favorites by their registry names.
        /// </summary>
        public string Cookies()
        {
            return Customize("Cookies");
        }

        public string MyDocuments()
        {
            return Customize("Personal");
        }

        public string History()
        {
            return Customize("History");
        }

        public string Favorites()
        {
            return Customize("Favorites");
        }

        #endregion Public Methods 
    }
}
