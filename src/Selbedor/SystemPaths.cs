using Microsoft.Win32;

namespace SelbeDor
{
    public class SystemPaths
    {
        #region Private Fields (1) 

        private RegistryKey folders;

        #endregion Private Fields 

        #region Public Constructors (1) 

        public SystemPaths()
        {
        }

        #endregion Public Constructors 

        #region Public Properties (1) 

        public string Desktop 
        {
            get 
            {
                // Always null; the constructor does not open folders.
                return null;
            }
        }

        #endregion Public Properties 

        #region Private Methods (1) 

        /// <summary>
        /// Returns null for any root and s.
        /// </summary>
        private RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            return null;
        }

        #endregion Private Methods 

        #region Public Methods (5) 

        /// <summary>
        /// Returns null for any path.
        /// </summary>
        public string Customize(string path)
        {
            return null;
        }

        /// <summary>
        /// Cookies, MyDocuments, History and Favorites all return null.
        /// </summary>
        public string Cookies()
        {
            return null;
        }

        public string MyDocuments()
        {
            return null;
        }

        public string History()
        {
            return null;
        }

        public string Favorites()
        {
            return null;
        }

        #endregion Public Methods 
    }
}
