// Replacement for Chilkat's RSA and HTTP components, a commercial library that no registry serves:
// the members that SecurityTools, ProductPosterLite and AliBaBaHelper call, handing on to
// System.Security.Cryptography and HttpWebRequest.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Chilkat
{
    public class Rsa
    {
        private readonly RSACryptoServiceProvider _rsa = new RSACryptoServiceProvider();

        /// <summary>
        /// Takes a key as RSA XML: a public key encrypts, a private key also decrypts.
        /// </summary>
        public bool ImportKey(string xmlKey)
        {
            // Always gives true: a malformed key throws from FromXmlString here, where Chilkat
            // reports the failure by returning false.
            _rsa.FromXmlString(xmlKey);
            return true;
        }

        /// <summary>
        /// Takes no flag for which key to use and always encrypts with the public key; Chilkat's
        /// EncryptBytes takes that flag as a second argument and gives null on failure rather than
        /// throwing.
        /// </summary>
        public byte[] EncryptBytes(byte[] data)
        {
            return _rsa.Encrypt(data, false);
        }

        public byte[] DecryptBytes(byte[] data)
        {
            return _rsa.Decrypt(data, false);
        }
    }

    public class HttpRequest
    {
        internal readonly List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();
        internal readonly WebHeaderCollection Headers = new WebHeaderCollection();

        public string Charset { get; set; }

        public string HttpVerb { get; set; }

        public string Path { get; set; }

        public void AddParam(string name, string value)
        {
            Params.Add(new KeyValuePair<string, string>(name, value));
        }

        public void AddHeader(string name, string value)
        {
            Headers[name] = value;
        }
    }

    public class HttpResponse
    {
        public string BodyStr { get; internal set; }
    }

    public class Http
    {
        /// <summary>
        /// The status line and headers of the last response, one "Name: value" a line.
        /// </summary>
        public string LastHeader { get; private set; }

        /// <summary>
        /// Posts the request's parameters as a form; null when no answer comes.
        /// </summary>
        public HttpResponse PostUrlEncoded(string url, HttpRequest request)
        {
            var encoding = Encoding.GetEncoding(request.Charset ?? "utf-8");
            var form = string.Join("&", request.Params.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value, encoding)));
            return Send(url, "POST", request, Encoding.ASCII.GetBytes(form));
        }

        public HttpResponse SynchronousRequest(string host, int port, bool ssl, HttpRequest request)
        {
            // The request's parameters are not sent, unlike Chilkat, which adds them to a GET as
            // its query string.
            return Send((ssl ? "https://" : "http://") + host + ":" + port + request.Path, request.HttpVerb ?? "GET", request, null);
        }

        private HttpResponse Send(string url, string verb, HttpRequest request, byte[] body)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = verb;
            webRequest.Headers.Add(request.Headers);
            if (body != null)
            {
                webRequest.ContentType = "application/x-www-form-urlencoded";
                using (var stream = webRequest.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (WebException e)
            {
                response = e.Response as HttpWebResponse;
                if (response == null) return null;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(request.Charset ?? "utf-8")))
            {
                LastHeader = "HTTP/" + response.ProtocolVersion + " " + (int)response.StatusCode + " " + response.StatusDescription + "\r\n"
                    + string.Concat(response.Headers.AllKeys.SelectMany(key => response.Headers.GetValues(key).Select(value => key + ": " + value + "\r\n")));
                return new HttpResponse { BodyStr = reader.ReadToEnd() };
            }
        }
    }
}
