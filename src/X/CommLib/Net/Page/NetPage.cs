using System;
using System.Net;
using SelbeDor.Web;

namespace X.CommLib.Net.Page
{
    /// <summary>
    /// Page reads through HttpBrowser, carrying a cookie string from one request to the next.
    /// </summary>
    public static class NetPage
    {
        public static string Get(string url)
        {
            string cookies = null;
            return Get(url, ref cookies);
        }

        /// <summary>
        /// Sends the cookies given ("a=1; b=2") and hands back those the site holds afterwards.
        /// </summary>
        public static string Get(string url, ref string cookies)
        {
            var browser = new PageBrowser { Cookies = cookies };
            browser.ReadResponseFromUrl(url);
            cookies = browser.Cookies;
            return browser.DocumentSource;
        }
    }

    /// <summary>
    /// HttpBrowser with a cookie string and a timeout set on each request.
    /// </summary>
    internal class PageBrowser : HttpBrowser
    {
        private CookieContainer _container;
        private Uri _uri;
        private string _cookies;

        public int Timeout { get; set; }

        public string Cookies
        {
            get { return _container == null ? _cookies : _container.GetCookieHeader(_uri); }
            set { _cookies = value; }
        }

        protected override HttpWebRequest CreateNewWebRequest(string url)
        {
            var request = base.CreateNewWebRequest(url);
            if (Timeout > 0) request.Timeout = Timeout;
            if (!string.IsNullOrEmpty(_cookies)) request.CookieContainer.SetCookies(request.RequestUri, _cookies.Replace("; ", ","));
            _container = request.CookieContainer;
            _uri = request.RequestUri;
            return request;
        }
    }

    public static class FindStaticPageHelper
    {
        /// <summary>
        /// The text between startTag and endTag, both searched from where locator stands; null when
        /// any of the three is missing.
        /// </summary>
        public static string FindStaticPageByLabel(string text, string locator, string startTag, string endTag)
        {
            var index = text.IndexOf(locator, StringComparison.Ordinal);
            if (index < 0) return null;
            var start = text.IndexOf(startTag, index, StringComparison.Ordinal);
            if (start < 0) return null;
            start += startTag.Length;
            var end = text.IndexOf(endTag, start, StringComparison.Ordinal);
            return end < 0 ? null : text.Substring(start, end - start);
        }
    }
}
