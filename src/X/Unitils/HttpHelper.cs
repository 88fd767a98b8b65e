using System.Collections.Generic;
using System.Linq;
using System.Web;
using HtmlAgilityPack;
using SelbeDor.Web;

namespace X.Unitils
{
    /// <summary>
    /// Page reads through HttpBrowser.
    /// </summary>
    public class HttpHelper
    {
        public string GetHtml(string url)
        {
            return HttpBrowser.GetResponseFromUrl(url);
        }
    }

    public static class CtrlUtils
    {
        public static class HtmlDocument
        {
            /// <summary>
            /// The encoding the page was read in; the text given is already decoded.
            /// </summary>
            public enum ParseEncodingName
            {
                GB2312,
                GBK,
            }

            public static HtmlAgilityPack.HtmlDocument ParseHtmlDocument(string html, ParseEncodingName encoding)
            {
                var document = new HtmlAgilityPack.HtmlDocument();
                document.LoadHtml(html);
                return document;
            }
        }
    }

    public static class HtmlExtends
    {
        /// <summary>
        /// The text after the first separator, or the whole text without one.
        /// </summary>
        public static string CptFirstFrom(this string text, string separator)
        {
            var index = text.IndexOf(separator);
            return index < 0 ? text : text.Substring(index + separator.Length);
        }

        /// <summary>
        /// The address with the name and value pairs as its query: "u".UseParamVlues("a", "1") gives "u?a=1".
        /// </summary>
        public static string UseParamVlues(this string url, params string[] nameValuePairs)
        {
            var pairs = new List<string>();
            for (var i = 0; i + 1 < nameValuePairs.Length; i += 2)
                pairs.Add(nameValuePairs[i] + "=" + nameValuePairs[i + 1]);
            return url + (url.Contains("?") ? "&" : "?") + string.Join("&", pairs);
        }

        public static string UrlEncode(this string text)
        {
            return HttpUtility.UrlEncode(text);
        }

        public static TValue GetLastValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary)
        {
            return dictionary.Values.Last();
        }

        public static TKey GetLastKey<TKey, TValue>(this Dictionary<TKey, TValue> dictionary)
        {
            return dictionary.Keys.Last();
        }

        /// <summary>
        /// The element children, without the text between them.
        /// </summary>
        public static List<HtmlNode> GetChildNodes(this HtmlNode node)
        {
            return node.ChildNodes.Where(child => child.NodeType == HtmlNodeType.Element).ToList();
        }

        public static List<HtmlNode> GetChildNodes(this HtmlNode node, string tag)
        {
            return node.GetChildNodes().Where(child => child.Name == tag).ToList();
        }

        /// <summary>
        /// The children named tag, whether there is one or several.
        /// </summary>
        public static HtmlNodeCollection GetClildSingleOrMultichildNodes(this HtmlNode node, string tag)
        {
            var nodes = new HtmlNodeCollection(node);
            foreach (var child in node.GetChildNodes(tag))
                nodes.Add(child);
            return nodes;
        }

        public static string GetAttributeValue(this HtmlNode node, string name)
        {
            var attribute = node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }
    }
}
