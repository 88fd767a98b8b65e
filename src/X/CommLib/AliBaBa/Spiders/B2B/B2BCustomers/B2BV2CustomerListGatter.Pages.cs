using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    /// <summary>
    /// The pages of a member list: reading one page, and the page numbers of the pager.
    /// </summary>
    public partial class B2BV2CustomerListGatter
    {
        /// <summary>
        /// One page of the list and the gatherer that read it.
        /// </summary>
        public class CustomerList
        {
            public int CurrentPage { get; set; }

            public int PageAmount { get; set; }

            public ICustomerGatter[] Customers { get; set; }

            public string NextPageUrl { get; set; }

            public B2BV2CustomerListGatter CustomerListGatter { get; set; }
        }

        public B2BV2CustomerListGatter(string url = null) : base(url)
        {
        }

        public CustomerList GetCustomerList(string url)
        {
            CurrentUrl = url;
            return GetCustomerList();
        }

        /// <summary>
        /// Reads the page at CurrentUrl.
        /// </summary>
        public CustomerList GetCustomerList()
        {
            MoveNextPage();
            return new CustomerList
            {
                CurrentPage = CurrnetPage,
                PageAmount = PageAmount,
                Customers = CreateCustomerGatter() ?? new ICustomerGatter[0],
                NextPageUrl = NextUrl,
                CustomerListGatter = this,
            };
        }

        /// <summary>
        /// The page is read as it comes; the search list overrides this.
        /// </summary>
        protected override string PreParseWebContent(string currentUrl, string webContent)
        {
            return webContent;
        }

        /// <summary>
        /// The page number a pager link goes to ("...page=3" or "...firstPage=3" gives "3"), or null.
        /// </summary>
        private string ParsePageUrl(string url)
        {
            var match = Regex.Match(url, @"page=(?<page>\d+)", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups["page"].Value : null;
        }

        /// <summary>
        /// Each page number with the first full address that goes to it, in pager order.
        /// </summary>
        private Dictionary<int, string> GetPageUrlDictioanry(string[] urls)
        {
            var result = new Dictionary<int, string>();
            foreach (var url in urls)
            {
                var page = ParsePageUrl(url);
                if (page != null && !result.ContainsKey(int.Parse(page)))
                {
                    result.Add(int.Parse(page), new Uri(new Uri(CurrentUrl), url).AbsoluteUri);
                }
            }
            return result;
        }

        /// <summary>
        /// The pages the pager shows, "第11-20页": page1 is the number before the first (10), page2
        /// the last (20); both 0 without one.
        /// </summary>
        private void ParsePageArea(string webContent, out int page1, out int page2)
        {
            var match = Regex.Match(webContent, @"第(?<from>\d+)-(?<to>\d+)页");
            page1 = match.Success ? int.Parse(match.Groups["from"].Value) - 1 : 0;
            page2 = match.Success ? int.Parse(match.Groups["to"].Value) : 0;
        }

        /// <summary>
        /// The value of the pager's page input, or 0 without one.
        /// </summary>
        private int ParseCurrentPageFromInput(string webContent)
        {
            var match = Regex.Match(webContent, @"<input[^>]*name=""page""[^>]*value=""(?<page>\d+)""");
            return match.Success ? int.Parse(match.Groups["page"].Value) : 0;
        }

        private string ParseUrl()
        {
            return CurrentUrl;
        }

        /// <summary>
        /// The content as read from url, the current page.
        /// </summary>
        private string ParseWebContent(string url, string webContent)
        {
            return ParseWebContent(webContent);
        }

        private string GetWebContent(string url)
        {
            string cookies = null;
            return GetWebContent(url, ref cookies);
        }
    }
}
