/*
 * Parses one page of a customer search result list. ParseWebContent first preprocesses the HTML;
 * when a script block loads more content from a URL, it downloads that content and puts it in
 * front. The page bar drives paging: ParsePageUrlLinks maps page numbers to links, and the current
 * page, page count and next-page URL are read through it. CreateCustomerGatter walks the result
 * rows and asks B2BCustomerGatterFactory for a gatherer for each company link. Pages without
 * search results have no page bar, so the current page and page count come back 0 and the
 * next-page URL null.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using System.Diagnostics;
using X.Unitils;
using X.CommLib.Miscellaneous;
using NUnit.Framework;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    public partial class B2BV2CustomerListGatter : CustomerListGatter
    {
        /// <summary>
        /// 测试获取客户信息列表
        /// </summary>
        /// <returns>返回指定链接的客户信息列表</returns>
        private static void Test()
        {
            {

                // Live checks against fixed counts; they hold only while the remote data stay the
                // same.
                var customerList
                       = new B2BV2CustomerListGatter().GetCustomerList(
                       @"http://203.0.113.15/?m=AliBaBa&obj=CommCert&fun=corporate&page=1#Range=Percent=%700?1005266121&v_shuxing=0&skchl=b2bclintad24577");
                Debug.WriteLine("真坑爹啊================================================================================↓↓↓↓↓↓↓↓↓↓↓↓");
                Debug.WriteLine(new { customerList.CurrentPage, customerList.PageAmount, Count = customerList.Customers.Length });
                Assert.AreEqual(1, customerList.CurrentPage);
                Assert.AreEqual(16139, customerList.PageAmount);
                Assert.AreEqual(120, customerList.Customers.Length);
                Debug.WriteLine(customerList.NextPageUrl);
                // Reuses the returned list's gatherer with a new CurrentUrl to fetch a second
                // list.
                customerList.CustomerListGatter.CurrentUrl = "http://203.0.113.15/?m=AliBaBa&obj=b2bcomm191&fun=morelistnew&sortType=&mc=&kwtype=0&threeclassrid=1006027&keyWord=&sortOrder=&page=1&v_shuxing=0#Range=Percent=%700?1005266121&v_shuxing=0&skchl=b2bclintad24577&mc=&keyWord=&sortType=&kwtype=1&threeclassrid=1006027";
                var page2 = customerList.CustomerListGatter.GetCustomerList();
                Assert.AreEqual(1, page2.CurrentPage);
                Assert.AreEqual(9532, page2.PageAmount);
                Assert.AreEqual(92, page2.Customers.Length);
                Debug.WriteLine(page2.NextPageUrl);
            }
            {
                var customerList
                    = new B2BV2CustomerListGatter().GetCustomerList(
                    @"http://203.0.113.15/?m=AliBaBa&obj=CommCert&fun=corporate&page=10&v=1759793436#Range=Percent=%716?1759793436&v_shuxing=0&skchl=b2bclintad30027");
                Debug.WriteLine("真坑爹啊================================================================================↓↓↓↓↓↓↓↓↓↓↓↓");
                Debug.WriteLine(new { customerList.CurrentPage, customerList.PageAmount, Count = customerList.Customers.Length });
                Assert.AreEqual(10,customerList.CurrentPage);
                Assert.AreEqual(16283,customerList.PageAmount);
                Assert.AreEqual(120,customerList.Customers.Length);
                customerList.CustomerListGatter.CurrentUrl = "http://203.0.113.15/?m=AliBaBa&obj=b2bcomm191&fun=morelistnew&sortType=&mc=&kwtype=0&threeclassrid=1006030&keyWord=&sortOrder=&page=1&v_shuxing=0#Range=Percent=%700?1759793436&v_shuxing=0&skchl=b2bclintad30027&mc=&keyWord=&sortType=&kwtype=1&threeclassrid=1006030&v=1759793436";
                var page2 = customerList.CustomerListGatter.GetCustomerList();
                Assert.AreEqual(1, page2.CurrentPage);
                Assert.AreEqual(507, page2.PageAmount);
                Assert.AreEqual(92, page2.Customers.Length);
                Debug.WriteLine(page2.NextPageUrl);
            }
        }

        /// <summary>
        /// 获取下一页URL
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override string ParseNextPageUrl(string webContent)
        {
            // Both calls parse the whole HTML again.
            var currentPage = this.ParseCurrentPage(webContent);
            var pageBarDic = this.ParsePageUrlLinks(this.ParsePageBarNode(webContent));
            // The current page plus one is looked up in the link map: on page 3 the link for 4 is
            // returned, and when 4 is not in the bar, null ends paging.
            if (pageBarDic.ContainsKey(currentPage + 1))
            {
                return pageBarDic[currentPage + 1];
            }
            return null;
        }
        /// <summary>
        /// 分析得到整个客户列表的页数
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override int ParsePageAmount(string webContent)
        {
            var pageBarDic = this.ParsePageUrlLinks(this.ParsePageBarNode(webContent));
            if (pageBarDic.Count == 0)
            {
                // No page bar or no links gives 0 pages.
                return 0;
            }
            // The page number parsed from the URL that GetLastValue returns counts only if the map
            // also has it as a key; otherwise GetLastKey's key is the count. int.Parse throws when
            // that URL yields no number.
            var lastIndex = int.Parse(this.ParsePageUrl(pageBarDic.GetLastValue()));
            if (pageBarDic.ContainsKey(lastIndex))
            {
                return lastIndex;
            }
            return pageBarDic.GetLastKey();
        }
        /// <summary>
        /// 解析得到页数与链接
        /// </summary>
        /// <param name="pageBar"></param>
        /// <returns></returns>
        private Dictionary<int, string> ParsePageUrlLinks(HtmlNode pageBar)
        {
            if (pageBar == null)
            {
                return new Dictionary<int, string>();
            }
            var customerLinks = new List<string>();
            // The XPath begins with //, so it searches the whole document, not only inside
            // pageBar.
            var searchPageNode = pageBar.SelectSingleNode(@"//*[@id=""cse_search_pager""]");
            if (null == searchPageNode)
            {
                // No pager node gives an empty map.
                return this.GetPageUrlDictioanry(customerLinks.ToArray());
            }
            foreach (var node in searchPageNode.GetChildNodes())
            {
                // Only children with an href count as page links.
                var href = node.Attributes["href"];
                if (href == null)
                {
                    continue;
                }
                customerLinks.Add(href.Value);
            }
            // GetPageUrlDictioanry builds the page-number map from the links.
            return this.GetPageUrlDictioanry(customerLinks.ToArray());
        }
        /// <summary>
        /// 获取当前页
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override int ParseCurrentPage(string webContent)
        {
            var pageBar = this.ParsePageBarNode(webContent);

            if (pageBar == null)
            {
                return 0;
            }
            // This search also covers the whole document. Without a curpage span, the page number
            // is read from an input field instead.
            if (pageBar.SelectSingleNode(@"//span[@class=""curpage""]") == null)
            {
                return this.ParseCurrentPageFromInput(webContent);
            }

            int page1, page2;
            // page1 from ParsePageArea is added to the span's number: span 3 with page1 10 gives
            // 13.
            this.ParsePageArea(webContent, out page1, out page2);

            var curPageNode = pageBar.SelectSingleNode(@"//span[@class=""curpage""]");
            // Markup is stripped from the span text before int.Parse; text that is not a number
            // throws.
            return int.Parse(curPageNode.InnerText.RemovalHtmlContent()) + page1;
        }
        /// <summary>
        /// 获取客户信息列表
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        private HtmlNodeCollection GetCustomerNodes(string webContent)
        {
            // Parsed with the GBK setting; a missing result container returns null, which
            // CreateCustomerGatter passes on.
            var htmlDocument = CtrlUtils.HtmlDocument.ParseHtmlDocument(webContent, CtrlUtils.HtmlDocument.ParseEncodingName.GBK);
            var allCustomerList = htmlDocument.DocumentNode.SelectSingleNode(@"//*[@id=""cse_search_result""]/div[@class=""fl-l wp100 cse_search_ul""]");
            if(null == allCustomerList){
                return null;
            }
            // Each ul is treated as one company row by CreateCustomerGatter.
            var customers = allCustomerList.GetClildSingleOrMultichildNodes("ul");
            return customers;
        }
        /// <summary>
        /// 根据网页内容创建客户信息收集器
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override ICustomerGatter[] CreateCustomerGatter(string webContent)
        {
            // The content first goes through the base class's two-argument ParseWebContent with
            // the current URL.
            webContent = this.ParseWebContent(this.ParseUrl(), webContent);
            var customers = this.GetCustomerNodes(webContent);
            if (customers == null)
            {
                return null;
            }
            var gatters = new List<ICustomerGatter>();
            var factory = new B2BCustomerGatterFactory();
            foreach (var node in customers)
            {
                // The first li's link gives the company URL and its text the company name; rows
                // without such a link are skipped.
                var gatterResult = node.SelectSingleNode(@"./li[1]/a");
                if (null == gatterResult)
                {
                    continue;
                }
                var url = gatterResult.GetAttributeValue("href");
                var comnpany = gatterResult.InnerText;
                // The factory may download the company page to test certification, and it throws
                // for a link it does not recognise, which ends the whole list.
                gatters.Add(factory.CreateCustomerGatter(url, comnpany));
            }
            return gatters.ToArray();
        }

        /// <summary>
        /// 根据网站的内容解析出是否有页面栏
        /// </summary>
        /// <param name="webContent">网站信息</param>
        /// <returns>返回页面栏HTML节点</returns>
        private HtmlAgilityPack.HtmlNode ParsePageBarNode(string webContent)
        {
            // Pages without results return null before any HTML is parsed.
            if(!this.HasSearchResult(webContent)){
                return null;
            }
            var htmlDocument = CtrlUtils.HtmlDocument.ParseHtmlDocument(webContent, CtrlUtils.HtmlDocument.ParseEncodingName.GBK);
            // Each call parses the whole page again.
            return htmlDocument.DocumentNode.SelectSingleNode(@"//div[@id=""cse_search_pager""]");
        }
        /// <summary>
        /// 根据网页信息，检查是否有搜索结果
        /// </summary>
        /// <param name="webContent">网页信息</param>
        /// <returns></returns>
        private bool HasSearchResult(string webContent)
        {
            // Results exist only when the no-results block is absent and the list block appears
            // after position 0.
            return webContent.IndexOf(@"<div class=""mod-search-none"">") == -1
                && webContent.IndexOf(@"<div id=""cse_list_blocks"">") > 0;
        }
        /// <summary>
        /// 解析网页內容
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override string ParseWebContent(string webContent)
        {
            // The subclass hook runs first, so the regex sees the preprocessed text.
            webContent = this.PreParseWebContent(this.ParseUrl(), webContent);
            // Matches a script that creates a script element, capturing its body lazily up to the
            // appendChild call.
            var regex = new System.Text.RegularExpressions.Regex(@"<script language=""JavaScript"">var js_1 = document.createElement\('script'\);([\d\D]+?)document.getElementsByTagName\(""head""\)\[0\].appendChild\(js_1\)<\/script>");
            var contentMatch = regex.Match(webContent);
            if(contentMatch.Success){
                var contentBody = contentMatch.Groups[1].Value;
                var contentRex = new System.Text.RegularExpressions.Regex(@"js_1.src\s?=\s?'(http://.+?)'");
                var contentMa = contentRex.Match(contentBody);
                if(contentMa.Success){
                    var url = contentMa.Groups[1].Value;
                    // The captured body is replaced by only the matched src assignment, so any
                    // other statements in it are dropped.
                    webContent = webContent.Replace(contentBody, contentMa.Groups[0].Value);
                    var newContent = this.GetWebContent(url);
                    // The loaded content goes in front of the page, so single-node XPath queries,
                    // which take the first match in document order, see it first.
                    return newContent + webContent;
                }
            }
            // Without such a script, or without an http src, the preprocessed page is returned as
            // it is.
            return webContent;
        }
    }
}
