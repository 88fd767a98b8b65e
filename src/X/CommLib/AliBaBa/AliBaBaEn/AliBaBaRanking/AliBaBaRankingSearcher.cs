using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using X.CommLib.Ctrl;
using X.CommLib.Net;
using X.CommLib.Net.IeManagement;
using X.CommLib.Script;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaRanking
{
    public class AliBaBaRankingSearcher
    {
        /// <summary>
        /// 搜索关键词
        /// </summary>
        private readonly string _keyWord;

        /// <summary>
        /// 最大页数
        /// </summary>
        private readonly int _maxPage;

        private string _cookies;

        /// <summary>
        /// 搜寻成功事件处理
        /// </summary>
        public EventHandler<AliBaBaRankingSearchEventArgs> OnAliBaBaRankingSearchEvent;

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="keyWord"></param>
        /// <param name="maxPage"></param>
        /// <returns></returns>
        public static AliBaBaRankingSearchEventArgs Search(string keyWord, int maxPage)
        {
            // Stays null when no event reached the handler by the time BeginSearch returned. An
            // exception from BeginSearch is kept in error but not returned.
            AliBaBaRankingSearchEventArgs args = null;
            Exception error = null;
            var aliBaBaRankingSearcher = new AliBaBaRankingSearcher(keyWord, maxPage);
            aliBaBaRankingSearcher.OnAliBaBaRankingSearchEvent += (sender, e) => { args = e; };
            try
            {
                aliBaBaRankingSearcher.BeginSearch();
            }
            catch (Exception exception)
            {
                error = exception;
            }

            return args;
        }

        /// <summary>
        /// Parses the saved page nitrile2.htm from Context.DataDirectory and prints each ranking,
        /// without any network access.
        /// </summary>
        private static void TestParseRankings()
        {
            using (var fso = new OperationFile(Context.DataDirectory + "\\nitrile2.htm"))
            {
                var s = fso.ReadAll();
                var r = ParseAliBaBaRankings(s);
                foreach (var ranking in r)
                {
                    Console.WriteLine(ranking.ToString());
                }
            }
        }

        /// <summary>
        /// 汇报搜索结果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="aliBaBaRankings"></param>
        /// <param name="error"></param>
        private void SendAliBaBaRankingSearchEvent(string message, AliBaBaRanking[] aliBaBaRankings, Exception error = null)
        {
            var args = new AliBaBaRankingSearchEventArgs { Message = message, ProductRankings = aliBaBaRankings, Error = error };
            args.Send(OnAliBaBaRankingSearchEvent);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="keyWord"></param>
        /// <param name="maxPage"></param>
        public AliBaBaRankingSearcher(string keyWord, int maxPage)
        {
            _keyWord = keyWord;
            _maxPage = maxPage;
        }

        /// <summary>
        /// 获取关键词搜索第一页的Url
        /// </summary>
        /// <param name="keyWord"></param>
        /// <returns></returns>
        private static string GetFirstSearchUrl(string keyWord)
        {
            // Spaces become underscores, e.g. 'glass cup' gives SearchText=glass_cup. No other
            // character is escaped.
            keyWord = keyWord.Replace(' ', '_');
            // Requests 48 results per page, starting at page 1; BeginSearch swaps 'pageNumber=1'
            // for the page it wants.
            return String.Format("http://www.alibaba.com/trade/search?SearchText={0}&Searchtype=agoldsupplier&pageSize=48&viewType=L&pageNumber=1", keyWord);
        }
        
        /// <summary>
        /// 搜索关键词排名
        /// </summary>
        public void BeginSearch()
        {
            // GET with a 5000 ms timeout for each page up to maxPage at 48 results per page, until
            // a page has no result. On success the last page HTML is sent as the message together
            // with the rankings of every page read.
            var rankings = new List<AliBaBaRanking>();
            var webContent = string.Empty;
            // With maxPage 0 or below no request is made, and an empty ranking array is sent with
            // an empty message.
            for (var page = 1; page <= _maxPage; page++)
            {
                // Replace turns the first-page URL into page N, e.g. page 3 gives pageNumber=3.
                var op = new WebOperation()
                {
                    Url = GetFirstSearchUrl(_keyWord).Replace("pageNumber=1", "pageNumber=" + page),
                    IsOutErrorText = true,
                    Name = "SearchKeywork:" + _keyWord,
                    Method = WebOperation.GET,
                    Timeout = 5000,
                    KeepAliveTime = 0
                };
                Console.WriteLine("Do search page " + page + "..");
                Console.WriteLine("url:"+op.Url);
                var operationResult = op.DoWebOperation();
                Console.WriteLine("msg:"+operationResult.Success);
                // The first failed request ends the search. Rankings from earlier pages are
                // discarded and null is sent in their place.
                if (!operationResult.Success)
                {
                    SendAliBaBaRankingSearchEvent("关键字:" + _keyWord + "搜索失败," + operationResult.Message, null);
                    return;
                }
                webContent = operationResult.Data;
                Console.WriteLine("wb ok!");
                var productRankings = ParseAliBaBaRankings(webContent);
                // An empty page stops the paging, e.g. results on pages 1 and 2 and none on page 3
                // mean three requests and the rankings of two pages.
                if (productRankings.Length == 0)
                {
                    break;
                }
                rankings.AddRange(productRankings);
            }
            SendAliBaBaRankingSearchEvent(webContent, rankings.ToArray());
        }

        /// <summary>
        /// 通过关键词的搜索分析出分页地址：处理下一页
        /// </summary>
        /// <param name="webContent"></param>
        /// <param name="curPage"></param>
        /// <returns></returns>
        private static string GetNextPageUrl(string webContent, int curPage)
        {
            var reg = new Regex("(nav next pr4-box-radius notbold f12)(.|\\s)*?pr4-box-bordered|raquo;(.|\\s)*?\"((http://|/)[0-9a-zA-Z;=/_$?.&]{1,20})");
            var mc = reg.Matches(webContent);
            return mc.Count > 0 ? "http://www.alibaba.com" + mc[mc.Count - 1].Groups[3] : String.Format("{0}?&pageNumber={1}&pageSize=48&viewType=L", mc[0].Groups[7], curPage + 1);
        }

        /// <summary>
        /// 获取某次搜索，该关键词相关的产品总数
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        private static uint GetAliBaBaRankingSearchResult(string webContent)
        {
            return 0;
        }

        /// <summary>
        /// 数据解析，从阿里巴巴搜索结果
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        private static AliBaBaRanking[] ParseAliBaBaRankings(string webContent)
        {
            var result = new List<AliBaBaRanking>();

            // Each match runs from a sale-features item class to the next '</div>' after
            // m-sale-features__value. '.' does not cross newlines here, so a card that spans
            // several lines is not matched.
            const string pattern = "class=\\\"search-card-m-sale-features__item\\\">(.)*?m-sale-features__value(.)*?</div>";
            var mc = new Regex(pattern).Matches(webContent);

            var i = 0;
            for (var j = 0; j < mc.Count; ++j)//每行分析
            {
                // One extra '</div>' is appended to the matched text before it is parsed.
                var row = mc[j].Value + @"</div>";

                var r = ParseAliBaBaRanking(row);
                // Cards that lack one of the four parts, or that link somewhere other than a
                // detail page, give null and are skipped. i counts the kept cards for the console
                // output only.
                if (r != null && r.Url!=null)
                {
                    Console.WriteLine("i:" + (i + 1) * 50);
                    Console.WriteLine(" ok:" + r);
                    result.Add(r);
                    ++i;
                }
            }
            return result.ToArray();
        }

        private static AliBaBaRanking ParseAliBaBaRanking(string productRow)
        {
            // The four patterns read the company link text, the title attribute with its href, the
            // seller text, and the rank from a "rank: '...'" script value.
            var companyMc = Regex.Match(productRow, "class=" + "\"" + "search-card-e-company" + "\"" + "[^>]*?>(?<company>.*?)</a>");
            var titleMc = Regex.Match(productRow, "class=" + "\"" + "search-card-e-titlelink" + "\"" + "[^>]*?title=\"(?<title>[^\"]*?)\"[^>]*?href=\"(?<url>[^\"]*?)\">");
            var domainMc = Regex.Match(productRow, "class=" + "\"" + "search-card-e-seller" + "\"" + "[^>]*?>(?<domain>.*?)<");
            var rankingMc = Regex.Match(productRow, "rank: '(?<ranking>[^\']*?)'");
            // All four patterns must match, otherwise the card is dropped.
            if (rankingMc.Length > 0 && companyMc.Length > 0 && domainMc.Length > 0 && titleMc.Length > 0)
            {
                var url = titleMc.Groups["url"].Value.Trim();
                // A non-empty URL without '/product-detail/' drops the card. An empty URL is kept
                // and becomes just 'http:'.
                if (!Regex.IsMatch(url, "/product-detail/"))
                {
                    if (url.Trim().Length > 0)
                    {
                        Console.WriteLine("product-detail?：" + url);
                        return null;
                    }
                }

                return new AliBaBaRanking(
                    companyMc.Groups["company"].Value,
                    domainMc.Groups["domain"].Value,
                    titleMc.Groups["title"].Value.Trim(),
                    "http:" + url)
                {
                    Ranking = Convert.ToInt32(rankingMc.Groups["ranking"].Value.Trim())
                };
            }
            return null;
        }
    }
}
