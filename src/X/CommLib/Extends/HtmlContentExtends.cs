using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace X.CommLib
{
    public static class HtmlContentExtends
    {
        /// <summary>
        /// Writes each item on a line of its own.
        /// </summary>
        public static void ShowStrCollection<T>(this IEnumerable<T> items)
        {
            foreach (var item in items)
                System.Console.WriteLine(item);
        }

        public static string RemovalHtmlContent(this string text)
        {
            // Removes everything from a "<" to the next ">", including a stray "<". Entities such
            // as &amp; stay as they are.
            return Regex.Replace(text, "<[^>]*>", string.Empty);
        }

        public static string RemovalN(this string text)
        {
            return text.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        public static string RemovalMultiSpace(this string text)
        {
            // Any run of two or more whitespace characters, line breaks included, becomes one
            // space. A single tab or line break stays.
            return Regex.Replace(text, @"\s{2,}", " ");
        }

        public static string RemovalTrim(this string text)
        {
            // Tabs are removed everywhere, not only at the ends.
            return text.Replace("\t", string.Empty).Trim();
        }

        public static string ToPlainText(this HtmlNode node)
        {
            return node.InnerText;
        }

        /// <summary>
        /// Every attribute so named in the node and below it, in page order.
        /// </summary>
        public static IEnumerable<HtmlAttribute> GetChildSectionGroupNodes(this HtmlNode node, string attributeName)
        {
            return node.DescendantsAndSelf().SelectMany(child => child.Attributes.AttributesWithName(attributeName));
        }
    }
}
