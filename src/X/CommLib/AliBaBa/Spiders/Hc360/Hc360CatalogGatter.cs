/*
 * Builds the catalog for one category page. GetCataLog downloads the page, takes the title from
 * its breadcrumb and turns the nested side-navigation list into a tree of Hc360Catalog nodes, each
 * with the digits of its cp{digits}/ link as Url. The result is a plain Catalog marked not
 * crawlable, with the address it was given as Url.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace X.CommLib.AliBaBa.Spiders.Hc360
{
    public class Hc360CatalogGatter
    {
        #region Test
        private static void TestParseSubCatalogs()
        {
        }
        #endregion

        private readonly string _url;

        public Hc360CatalogGatter(string url)
        {
            _url = url;
        }

        /// <summary>
        /// 通过URL获取目录对象
        /// </summary>
        public Catalog GetCataLog()
        {
            var webContent = GetWebContent(_url);
            var title = ParseTitle(webContent);
            var subCatalogs = ParseSubCatalogs(webContent);
            var catalog = new Catalog(title, _url, false);
            catalog.AddSubcatalogs(subCatalogs);

            return catalog;
        }

        private static string ParseTitle(string webContent)
        {
            const string pattern = @"<div\s+class=.*?crumb.*?>(?<title>.*?)</div>";
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(webContent);

            var conent = doc.DocumentNode.SelectSingleNode("//div[contains(@class,'mod') and contains(@class,'crumb')]");
            // The pattern looks for a div with crumb in its class inside the selected block's
            // inner HTML, and the first match's title group is returned; with no match the page
            // counts as unsupported.
            Match match = Regex.Match(conent.InnerHtml, pattern, RegexOptions.Singleline);

            while (match.Success)
            {
                return match.Groups["title"].Value;
                match = match.NextMatch();
            }
            throw new NotSupportedPageFormatException("不支持的页面结构");
        }

        private static string GetWebContent(string url)
        {
            var httpdown = new ChilkatHttpClientWrapper();
            // A sub-category is known by its digits alone; its page is cp{digits}/ on the category site.
            if (Regex.IsMatch(url, @"^\d+$"))
                url = "http://cp.hc360.com/cp" + url + "/";
            return httpdown.DownloadString(url);
        }

        private static Catalog[] ParseSubCatalogs(string webContent)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(webContent);

            // The side navigation is the ul whose class is exactly 'sideNav clearfloat'; its items
            // form the top level of the tree.
            var docNode = doc.DocumentNode.SelectSingleNode(@"//ul[@class='sideNav clearfloat']");
            return ParseSubCatalogs(docNode);
        }

        private static Catalog ParseTitleCatalog(HtmlNode htmlNode)
        {
            const string titlePath = @"h6/a";
            const string regexPathPattern = @"cp(?<path>\d+)/";

            var title = (HtmlEntity.DeEntitize(htmlNode.SelectSingleNode(titlePath).InnerText));

            var urlPath = htmlNode.SelectSingleNode(titlePath).Attributes["href"].Value.Trim();
            var regex = new Regex(regexPathPattern);
            var match = regex.Match(urlPath);
            var url = match.Success ? match.Groups["path"].Value : null;

            return new Hc360Catalog(title, url);
        }

        private static Catalog[] ParseSubCatalogs(HtmlNode htmlNode)
        {
            var result = new List<Catalog>();
            // The items of this level only (the list's own, or those of the item's list); their
            // own items are parsed beneath them. SelectNodes returns null when there are none.
            var listNodes = htmlNode.SelectNodes(@"./li|./ul/li");
            if (listNodes == null)
                return result.ToArray();
            foreach (var listNode in listNodes)
            {
                // Only items whose class contains clearfloat become catalogs; the others are
                // skipped along with their nested lists.
                if(!listNode.GetAttributeValue("class", string.Empty).Contains("clearfloat"))
                    continue;
                var catalog = ParseTitleCatalog(listNode);
                // The recursion gives each catalog the clearfloat items nested below it.
                catalog.AddSubcatalogs(ParseSubCatalogs(listNode));
                result.Add(catalog);
            }
            return result.ToArray();
        }
    }
}
