/*
 * Reads one page of the site's company list: the page count, the next page's address, the current
 * page number, and one Hc360CustomerGatter for each listed company. The total comes from the 共N个
 * figure in the pager at 20 entries a page; otherwise page numbers come from the _p_N part of
 * CurrentUrl.
 */
namespace X.CommLib.AliBaBa.Spiders.Hc360.Hc360Customers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    using HtmlAgilityPack;

    public class Hc360CustomerListGatter : CustomerListGatter
    {
        #region Test
        private static void TestLocalPage()
        {
        }
        #endregion

        public Hc360CustomerListGatter(string url = null) : base(url)
        {
        }

        private HtmlNode ParsePageListNode(string webContent)
        {
            const string xpath = @"//p[@class='pages']";
            var doc = new HtmlDocument();
            doc.LoadHtml(webContent);

            var pagesBackup = doc.DocumentNode.SelectNodes(xpath);
            // The first p whose class is exactly pages is the pager that GetProductsCount reads.
            return pagesBackup[0];

        }

        private bool IsFinishedPath(string webContent)
        {
            const string xpathString = @"//a[contains(@class, 'next')]";
            var doc = new HtmlDocument();
            doc.LoadHtml(webContent);

            var nextNode = doc.DocumentNode.SelectSingleNode(xpathString);
            // Returns true when the first link whose class contains next has a class beginning
            // with next, compared without regard to case; ParseNextPageUrl then returns an empty
            // string.
            return (nextNode.Attributes["class"].Value.StartsWith("next", StringComparison.OrdinalIgnoreCase));
        }

        private int TryParsePageFromUrl()
        {
            const string pattern = @"_p_(?<page>\d+)";
            Match match = Regex.Match(CurrentUrl, pattern);

            return (match.Success) ? int.Parse(match.Groups["page"].Value) : 0;
        }

        protected override string ParseNextPageUrl(string webContent)
        {
            if(IsFinishedPath(webContent))
                return string.Empty;

            const string xpath = @"//a[contains(@class, 'next')]";
            var doc = new HtmlDocument();
            doc.LoadHtml(webContent);

            var nextNode = doc.DocumentNode.SelectSingleNode(xpath);
            var relativeUrl = nextNode.Attributes["href"].Value;
            var hosturl = new Uri(CurrentUrl);
            return string.Format("http://{0}{1}", hosturl.Host, relativeUrl);
        }

        protected override int ParsePageAmount(string webContent)
        {
            int pageCount;

            // When the pager gives no total, the result falls back to the page number in
            // CurrentUrl, or 0 when CurrentUrl has none.
            if(!GetPaegCountByProductCount(webContent, out pageCount))
            {
                ParseNextPageUrl(webContent); //gets #PagesAmount or Error
                pageCount = this.TryParsePageFromUrl();
            }
            return pageCount;
        }

        private bool GetPaegCountByProductCount(string webContent, out int pageCount)
        {
            int productsCount;
            var success = GetProductsCount(webContent, out productsCount);

            if(success)
            {
                // 45 entries give 45 / 20 = 2 with a remainder of 5, so 3 pages; 40 entries give
                // exactly 2; 0 entries give 0.
                var dividend = productsCount / 20;
                var bRounding = productsCount % 20 != 0;

                pageCount = dividend + (bRounding ? 1 : 0);
            }
            else
            {
                pageCount = 0;
            }
            return success;
        }

        private bool GetProductsCount(string webContent, out int count)
        {
            count = 0;
            // For pager text containing 共45个 the count is 45; without that figure the method
            // returns false and count stays 0.
            const string pattern = @"共(?<count>\d+)个";
            var text = this.ParsePageListNode(webContent).InnerText;

            if(Regex.Match(text, pattern, RegexOptions.Singleline).Success)
            {
                count = int.Parse(Regex.Match(text, pattern, RegexOptions.Singleline).Groups["count"].Value);
                return true;
            }
            return false;
        }

        protected override int ParseCurrentPage(string webContent)
        {
            //      <a class="on" title="下一页" href="#">3</a>
            const string pattern = @"_p_(?<page>\d+)";
            // The page content is not used: a CurrentUrl containing _p_3 gives page 3, and one
            // without _p_ gives 0.
            Match match = Regex.Match(CurrentUrl, pattern);

            return (match.Success) ? int.Parse(match.Groups["page"].Value) : 0;
        }

        protected override ICustomerGatter[] CreateCustomerGatter(string webContent)
        {
            var lstCustomerGatter = new List<ICustomerGatter>();
            var htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(webContent);

            foreach (var item in ParseCustomerLists(htmlDoc.DocumentNode))
            {
                var customer = ParseCustomerNode(item);
                // Entries that point at the same address yield one gatherer, and the first one
                // found is kept.
                if(lstCustomerGatter.Find(cust => cust.Url == customer.Url) == null)
                {
                    lstCustomerGatter.Add(customer);
                }
            }

            return lstCustomerGatter.ToArray();
        }

        private IEnumerable<HtmlNode> ParseCustomerLists(HtmlNode htmlNode)
        {
            const string xpah = @".//div[@class='content']/dl";
            var nodelist = htmlNode.SelectNodes(xpah);
            // A page without any content list gives an empty sequence rather than null.
            return nodelist == null ? new HtmlNode[0] : nodelist.ToArray();
        }

        private ICustomerGatter ParseCustomerNode(HtmlNode customerNode)
        {
            const string xpath = @"dt/a[2]";
            // The second link in the entry's dt is the company address; Hc360CustomerGatter throws
            // for an address that is not on vip.b2b.hc360.com:6001.
            return new Hc360CustomerGatter(customerNode.SelectSingleNode(xpath).Attributes["href"].Value);
        }
    }
}
