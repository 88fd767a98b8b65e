using System.Diagnostics;

namespace AliBee
{
    /// <summary>
    /// What the whole program shares.
    /// </summary>
    internal static class AliBeeGlobal
    {
        /// <summary>
        /// 黑名单用户
        /// </summary>
        public static BlackUserCollection BlackUserStore = new BlackUserCollection();

        /// <summary>
        /// Opens the page in the system's browser.
        /// </summary>
        public static void OpenPage(string url)
        {
            Process.Start(url);
        }
    }
}
