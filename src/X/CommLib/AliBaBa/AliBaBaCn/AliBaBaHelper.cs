/*
 * Sends one plain GET with the given cookies to a count endpoint and returns the raw headers of
 * that response rather than its body.
 */
using System;

namespace X.CommLib.AliBaBa.AliBaBaCn
{
    public class AliBaBaHelper
    {
        public string GetCnaCookies(string cookies, int? randVal = null, string ver = "40")
        {
            // The randVal argument is always overwritten: ver 40 gives 1, 2 gives 2 and anything
            // else gives 3. That value fills the key, while _randVal stays empty.
            if (ver.Equals("40"))
                randVal = 1;
            else if (ver.Equals("2"))
                randVal = 2;
            else
                randVal = 3;

            Chilkat.HttpRequest request = new Chilkat.HttpRequest();
            request.AddHeader("Cookie", cookies);
            request.Charset = "UTF-8";
            request.HttpVerb = "GET";


            Chilkat.Http http = new Chilkat.Http();
            string url = string.Format("http://changyan.taobao.com/pc_server/count?key=aliintl-sso-{0}&format=json&_randVal=", randVal);

            Uri uri = new Uri(url);
            request.Path = uri.PathAndQuery;
            Chilkat.HttpResponse response = http.SynchronousRequest(uri.Host, uri.Port, false, request);
            string getHtml = response == null ? null : response.BodyStr;
            return http.LastHeader;
        }

        public AliBaBaHelper() { }    }
}
