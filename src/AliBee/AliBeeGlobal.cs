using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace AliBee
{
    /// <summary>
    /// What the whole program shares.
    /// </summary>
    internal static class AliBeeGlobal
    {
        /// <summary>
        /// The file of the program's own database, in the program's folder.
        /// </summary>
        public static string CenterDbFileName = Path.Combine(Application.StartupPath, "Center.db");

        /// <summary>
        /// The SMS store: contacts, their groups and the SMS tasks.
        /// </summary>
        public static string SmsDbFileName = Path.Combine(Application.StartupPath, "SMS.db");

        private static CenterDatabase _centerDb;
        private static BlackUserCollection _blackUserStore;

        public static CenterDatabase CenterDb
        {
            get
            {
                if (_centerDb == null)
                {
                    _centerDb = new CenterDatabase();
                    _centerDb.Open(CenterDbFileName);
                }
                return _centerDb;
            }
        }

        /// <summary>
        /// 黑名单用户, as the center database holds them.
        /// </summary>
        public static BlackUserCollection BlackUserStore
        {
            get
            {
                if (_blackUserStore == null)
                    _blackUserStore = CenterDb.GetBlackUsers();
                return _blackUserStore;
            }
        }

        /// <summary>
        /// Reads the black users again after the center database changed.
        /// </summary>
        public static void ReloadBlackUserStore()
        {
            _blackUserStore = null;
        }

        /// <summary>
        /// Opens the page in the system's browser; where the system cannot start an address
        /// itself (Mono), the desktop's opener takes it.
        /// </summary>
        public static void OpenPage(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                Process.Start("xdg-open", url);
            }
        }
    }
}
