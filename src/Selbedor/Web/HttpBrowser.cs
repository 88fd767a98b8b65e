using System;
using System.Text;
using System.Net;
using System.IO;

namespace SelbeDor.Web
{
    /// <summary>
    /// Simulate HTTP Client (powered by HttpWebRequest（HttpClient）).
    /// </summary>
    /// <summary>
    /// A page (or the error text in its place) has been read.
    /// </summary>
    public delegate void HttpResponseEventHandle(object sender, string document);

    public class HttpBrowser
    {
        /// <summary>
        /// Header defaults copied onto every request built by CreateNewWebRequest. Changing the
        /// matching property affects only requests created afterwards.
        /// </summary>
        public const string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
        public const string DefaultContentType = "application/x-www-form-urlencoded";
        public const string DefaultAccept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";

        private bool _silence = true;
        private string _userAgent = DefaultUserAgent;
        private string _accept = DefaultAccept;
        private bool _keepLive = true;
        private DecompressionMethods _compMethods = DecompressionMethods.GZip | DecompressionMethods.Deflate;
        /// <summary>
        /// Encoding.Default is the machine's ANSI code page, so the same page can decode
        /// differently on machines with different regional settings unless BrowserCoding is set.
        /// </summary>
        private Encoding _browserCoding = Encoding.Default;
        /// <summary>
        /// Holds the body of the last response, or the exception message if that request failed. It
        /// is null until the first request.
        /// </summary>
        private string _documentSource = null;
        /// <summary>
        /// One container shared by every request from this instance, so cookies set by one response
        /// are sent with the next request.
        /// </summary>
        private CookieContainer _cookieContainer = new CookieContainer();
        /// <summary>
        /// Returns if silence is true/false, default return is true.
        /// </summary>
        public bool Silence
        {
            get
            {
                return _silence;
            }
            set
            {
                _silence = value;
            }
        }

        /// <summary>
        /// Get or Set UserAgent for current HttpHelper.
        /// </summary>
        public string UserAgent
        {
            get
            {
                return _userAgent;
            }
            set
            {
                _userAgent = value;
            }
        }

        /// <summary>
        /// Get or Set Accept for current HttpHelper.
        /// </summary>
        public string Accept
        {
            get
            {
                return _accept;
            }
            set
            {
                _accept = value;
            }
        }
        /// <summary>
        /// Returns if KeepLive is true/false, default return is true.
        /// </summary>
        public bool KeepLive
        {
            get
            {
                return _keepLive;
            }
            set
            {
                _keepLive = value;
            }
        }

        /// <summary>
        /// Get or Set AutomaticDecompression for current HttpHelper.
        /// </summary>
        public DecompressionMethods CompMethods
        {
            get
            {
                return _compMethods;
            }
            set
            {
                _compMethods = value;
            }
        }

        /// <summary>
        /// Get or Set Encoding for browser.
        /// </summary>
        public Encoding BrowserCoding
        {
            get
            {
                return _browserCoding;
            }
            set
            {
                _browserCoding = value;
            }
        }

        /// <summary>
        ///get source of 'document'
        /// </summary>
        public string DocumentSource
        {
            get
            {
                return _documentSource;
            }
        }

        #region default constructor and virtual method

        /// <summary>
        /// A default constructor of HttpHelper.
        /// </summary>
        public HttpBrowser()
        {
        }
        /// <summary>
        ///constructor for HttpWebRequest defaults with url
        /// </summary>
        /// <param name="url">for get data from this url</param>
        /// <returns>a HttpWebRequest object</returns>
        protected virtual HttpWebRequest CreateNewWebRequest(string url)
        {
            // Only http and https addresses produce an HttpWebRequest here. Other schemes end in
            // an exception, which the read and post methods catch and store as the document.
            HttpWebRequest oWebReq = WebRequest.Create(url) as HttpWebRequest;
            //Default properties
            oWebReq.KeepAlive = KeepLive;
            oWebReq.Accept = Accept;
            oWebReq.UserAgent = UserAgent;
            oWebReq.AutomaticDecompression = CompMethods;
            oWebReq.CookieContainer = _cookieContainer;

            // Uses the system proxy and authenticates to it as the current Windows user.
            // DefaultWebProxy is process-wide, so setting its credentials affects other requests
            // in the process too.
            oWebReq.Proxy = WebRequest.DefaultWebProxy;
            oWebReq.Proxy.Credentials = CredentialCache.DefaultCredentials;

            return oWebReq;
        }
        #endregion

        #region clear cookie

        /// <summary>
        /// Clear cookie
        /// </summary>
        public void ClearCookie()
        {
            // Replacing the container drops every cookie at once. A request created earlier keeps
            // a reference to the old container.
            _cookieContainer = new CookieContainer();
        }

        #endregion

        #region Static Method

        /// <summary>
        /// Get response string from Internet URL
        /// </summary>
        /// <param name="url">url address</param>
        /// <returns>return string</returns>
        public static string GetResponseFromUrl(string url)
        {
            // A fresh instance, so no cookies from other instances are sent. The return value is
            // either the page body or an error message.
            HttpBrowser hh = new HttpBrowser();
            hh.ReadResponseFromUrl(url);

            return hh.DocumentSource;
        }

        #endregion

        #region HTTP-GET Method

        /// <summary>
        /// Read response result from url, and change _documentSource.
        /// </summary>
        /// <param name="url">address to read from it</param>
        public void ReadResponseFromUrl(string url)
        {
            ReadResponseFromUrl(url, BrowserCoding);
        }

        /// <summary>
        /// Read response result from url, and change _documentSource.
        /// </summary>
        /// <param name="url">address to read from it</param>
        /// <param name="coding">the encoding for stream</param>
        public void ReadResponseFromUrl(string url, Encoding coding)
        {
            HttpWebRequest oWebReq = null;
            HttpWebResponse oResp = null;
            try
            {
                oWebReq = CreateNewWebRequest(url);
                oWebReq.Method = "GET";

                // For a non-success status, GetResponse throws WebException, so the error page
                // body is never read. Only the exception message reaches DocumentSource.
                oResp = oWebReq.GetResponse() as HttpWebResponse; ;
                if (_documentSource != null)
                {
                    _documentSource = null;
                }
                using (StreamReader oSr = new StreamReader(oResp.GetResponseStream(), coding))
                {
                    _documentSource = oSr.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                // Failures are not rethrown. Callers see the message text in DocumentSource and
                // cannot tell it apart from a page body by type.
                _documentSource = e.Message;
                if (!_silence) throw;
            }
            finally
            {
                // Runs on every path, so the connection is released whether the read succeeded or
                // threw.
                if (oWebReq != null)
                    oWebReq.Abort();
                if (oResp != null)
                    oResp.Close();
            }

            // Raised after both success and failure, so handlers receive either the page or the
            // error text.
            OnDocumentComplete(url);
        }

        /// <summary>
        /// Async Read response result from url, and change _documentSource.
        /// </summary>
        /// <param name="url">address to read from it</param>
        /// <param name="coding">the encoding for stream</param>
        /// <param name="callBackMethod">the callback method</param>
        public void AsyncReadResponseFromUrl(string url, Encoding coding, AsyncCallback callBackMethod)
        {
            HttpWebRequest oWebReq = null;
            HttpWebResponse oResp = null;
            try
            {
                oWebReq = CreateNewWebRequest(url);
                oWebReq.Method = "GET";

                oResp = oWebReq.GetResponse() as HttpWebResponse; ;
                if (_documentSource != null)
                {
                    _documentSource = null;
                }
                using (StreamReader oSr = new StreamReader(oResp.GetResponseStream(), coding))
                {
                    _documentSource = oSr.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                _documentSource = e.Message;
            }
            finally
            {
                if (oWebReq != null)
                    oWebReq.Abort();
                if (oResp != null)
                    oResp.Close();
            }

            OnDocumentComplete(url);
            if (callBackMethod != null)
            {
                callBackMethod(null);
            }
        }

        #endregion

        #region HTTP-POST Method

        /// <summary>
        ///  Post Data To Url
        /// </summary>
        /// <param name="url">url to send data</param>
        /// <param name="data">the post content</param>
        public void PostDataToUrl(string url, string data)
        {
            // The cast selects the string-header overload. Without it, null would fit both this
            // overload and PostDataToUrl(string, byte[], string), and the call would not compile.
            PostDataToUrl(url, (string)null, data);
        }

        /// <summary>
        ///  Post Data To Url
        /// </summary>
        /// <param name="url">url to send data</param>
        /// <param name="header">the header content for example
        /// Referer:http://www.google.com.hk/search?hl=zh-CN&q=http+协议&meta=&aq=f&oq=
        /// </param>
        /// <param name="data">post data</param>
        public void PostDataToUrl(string url, string header, string data)
        {
            // The body is encoded with BrowserCoding and the response is decoded with it too.
            PostDataToUrl(url, header, data, BrowserCoding);
        }

        /// <summary>
        ///  Post Data To Url
        /// </summary>
        /// <param name="url">url to send data</param>
        /// <param name="header">the header content for example
        /// Referer:http://www.google.com.hk/search?hl=zh-CN&q=http+协议&meta=&aq=f&oq=
        /// </param>
        /// <param name="data">post data</param>
        /// <param name="dataCoding">the encoding of post data</param>
        public void PostDataToUrl(string url, string header, string data, Encoding dataCoding)
        {
            HttpWebRequest oWebReq = null;
            HttpWebResponse oResp = null;
            try
            {
                oWebReq = CreateNewWebRequest(url);
                oWebReq.Method = "POST";
                oWebReq.ContentType = DefaultContentType;
                if (header != null)
                {
                    string[] anHeader = header.Split('|');
                    foreach (string s in anHeader)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            // The split stops at the first colon only, so values may contain
                            // colons. An entry with no colon makes temp[1] throw, and that message
                            // ends up in DocumentSource.
                            string[] temp = s.Split(new char[] { ':' }, 2);
                            // Referer is a restricted header: the request takes it as a property.
                            if (string.Equals(temp[0].Trim(), "Referer", StringComparison.OrdinalIgnoreCase))
                                oWebReq.Referer = temp[1];
                            else
                                oWebReq.Headers.Add(temp[0], temp[1]);
                        }
                    }
                }
                //Post data
                Encoding code = dataCoding;
                // A null dataCoding falls back to BrowserCoding.
                if (code == null)
                    code = BrowserCoding;
                // A null data string throws ArgumentNullException here, which is caught below.
                byte[] bs = code.GetBytes(data);
                // ContentLength counts bytes, not characters: "é" is one character but two bytes
                // in UTF-8. It must be set before GetRequestStream is called.
                oWebReq.ContentLength = bs.Length;
                using (Stream reqStream = oWebReq.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }

                oResp = oWebReq.GetResponse() as HttpWebResponse; ;

                if (_documentSource != null)
                {
                    _documentSource = null;
                }
                // The response is decoded with BrowserCoding, not with dataCoding.
                using (StreamReader oSr = new StreamReader(oResp.GetResponseStream(), BrowserCoding))
                {
                    _documentSource = oSr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                _documentSource = ex.Message;
            }
            finally
            {
                if (oWebReq != null)
                    oWebReq.Abort();
                if (oResp != null)
                    oResp.Close();
            }
            OnDocumentComplete(url);
        }

        /// <summary>
        ///  Post Data To Url
        /// </summary>
        /// <param name="url">url to send data</param>
        /// <param name="data">data</param>
        /// <param name="contentType">the content-type of post data</param>
        public void PostDataToUrl(string url, byte[] data, string contentType)
        {
            HttpWebRequest oWebReq = null;
            HttpWebResponse oResp = null;
            try
            {
                oWebReq = CreateNewWebRequest(url);
                oWebReq.Method = "POST";
                // A null contentType leaves the Content-Type header unset.
                if (contentType != null)
                {
                    oWebReq.ContentType = contentType;
                }
                // With null data, no body is written and ContentLength stays unset.
                if (data != null)
                {
                    oWebReq.ContentLength = data.Length;

                    using (Stream reqStream = oWebReq.GetRequestStream())
                    {
                        reqStream.Write(data, 0, data.Length);
                    }
                }
                oResp = oWebReq.GetResponse() as HttpWebResponse; ;

                if (_documentSource != null)
                {
                    _documentSource = null;
                }
                using (StreamReader oSr = new StreamReader(oResp.GetResponseStream(), BrowserCoding))
                {
                    _documentSource = oSr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                _documentSource = ex.Message;
            }
            finally
            {
                if (oWebReq != null)
                    oWebReq.Abort();
                if (oResp != null)
                    oResp.Close();
            }
            OnDocumentComplete(url);
        }

        #endregion

        #region event methods deal

        /// <summary>
        /// response success event
        /// </summary>
        public event HttpResponseEventHandle DocumentComplete;

        /// <summary>
        /// response success response
        /// </summary>
        /// <param name="url">url</param>
        protected virtual void OnDocumentComplete(string url)
        {
            // Handlers run on the thread that made the request, after the response has already
            // been closed.
            if (DocumentComplete != null)
            {
                DocumentComplete(this, _documentSource);
            }
        }

        #endregion
    }
}
