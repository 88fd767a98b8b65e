using System;
using System.Diagnostics;
using System.Text;
using X.CommLib.Configs;
using X.CommLib.Net.Page;

namespace X.CommLib.AliBaBa.AliBaBaCn
{
    /// <summary>
    /// The addresses, patterns and encodings of the Chinese site's club, blog and albums, from the
    /// program's settings (App.config, keys Baees.*).
    /// </summary>
    public class BaeesConfig
    {
        public static readonly BaeesConfig Instance = new BaeesConfig();

        private static string Setting(string name)
        {
            return ConfigExtends.AppSetting("Baees." + name);
        }

        public string DeleteAlbum { get { return Setting("DeleteAlbum"); } }

        public string CharSet { get { return Setting("CharSet"); } }

        public string ShowBlogAlbum { get { return Setting("ShowBlogAlbum"); } }

        public string BlogHomeUrl { get { return Setting("BlogHomeUrl"); } }

        public string BlogEncoding { get { return Setting("BlogEncoding"); } }

        public string BlogUserUrl { get { return Setting("BlogUserUrl"); } }

        public string PostThreadUrl { get { return Setting("PostThreadUrl"); } }

        public string ClubHomeUrl { get { return Setting("ClubHomeUrl"); } }

        public string ClubEncoding { get { return Setting("ClubEncoding"); } }

        /// <summary>
        /// The pattern of a posted note in the page that answers the post, the thread id as {0}.
        /// </summary>
        public string InsertedPostResult { get { return Setting("InsertedPostResult"); } }

        /// <summary>
        /// A note's address, the note id as {0} and the thread id as {1}.
        /// </summary>
        public string GetNote { get { return Setting("GetNote"); } }
    }

    /// <summary>
    /// Cookie-carrying GETs of a signed-in seller. Cookies holds what the site left after the last one.
    /// </summary>
    public class Http
    {
        public Http(string cookies)
        {
            Cookies = cookies;
        }

        public string Cookies { get; private set; }

        public string GetResponseString(string url, string method = "GET")
        {
            var cookies = Cookies;
            var content = NetPage.Get(url, ref cookies);
            Cookies = cookies;
            return content;
        }
    }

    /// <summary>
    /// Page reads and form posts in the site's encodings. A request given no cookies carries those
    /// that the previous one left, so a post follows the session of the page it was read from.
    /// </summary>
    public static class HttpRequestHelper
    {
        public static readonly object EmptyContext = null;

        private static string _cookies;

        public static string GetResponseString(string url, string charset, string cookies = null)
        {
            return GetResponseString(new Uri(url), charset, cookies);
        }

        public static string GetResponseString(Uri uri, string charset, string cookies)
        {
            return GetResponseString(uri, EmptyContext, Encoding.GetEncoding(charset), true, null, cookies);
        }

        /// <summary>
        /// Posts postData (a form) when given, else reads the page.
        /// </summary>
        public static string GetResponseString(Uri uri, object context, Encoding encoding, bool allowAutoRedirect, byte[] postData, string cookies)
        {
            var browser = new PageBrowser { Cookies = cookies ?? _cookies, BrowserCoding = encoding };
            if (postData == null)
                browser.ReadResponseFromUrl(uri.AbsoluteUri);
            else
                browser.PostDataToUrl(uri.AbsoluteUri, postData, "application/x-www-form-urlencoded");
            _cookies = browser.Cookies;
            return browser.DocumentSource;
        }
    }

    /// <summary>
    /// The trace of the back-office pages read.
    /// </summary>
    public static class HGCore
    {
        public static void show(string text)
        {
            Trace.WriteLine(text);
        }

        public static void showContexts(string contexts)
        {
            Trace.WriteLine(contexts, "contexts");
        }
    }
}
