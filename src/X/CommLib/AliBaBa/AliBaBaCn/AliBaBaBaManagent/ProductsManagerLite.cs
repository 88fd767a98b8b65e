/*
 * Scrapes the seller's product list from the manager site, 40 rows per page for one star rank,
 * into ProductInfo objects. The product count on page 1 sets the page count by ceiling division.
 * Pages are then fetched one after another by GetProductInfos(star), or by worker threads sharing
 * one GetProductThreadParam, which hands out page numbers and gathers products and errors under
 * locks. Every fetch goes through GetPageWebContext, which writes the cookies the server returns
 * back into _cookies. Rows are cut apart with regular expressions and fixed character offsets, so
 * a change in the page markup makes parsing throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;

using X.CommLib.Ctrl;
using System.Collections;

namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent
{
    public class ProductsManagerLite
    {
        private string _cookies;

        /// <summary>
        /// State shared by all worker threads of one multithreaded fetch: the queue of page numbers
        /// still to read, the products read so far and the errors.
        /// </summary>
        private class GetProductThreadParam
        {
            private readonly List<uint> _pages;
            private readonly List<ProductInfo> _productInfos;
            private readonly List<Exception> _errorList;
            private readonly uint _maxError;
            private uint _star;

            /// <summary>
            /// Constructing this fetches page 1 over the network, with the seller's cookies, to size
            /// the page queue.
            /// </summary>
            public GetProductThreadParam(string cookies, uint maxPath, uint star, uint maxError = 0)
            {
                _errorList = new List<Exception>();
                _maxError = maxError;
                Star = star;

                // The count is read as the signed-in seller whose products are listed.
                ProductsManagerLite pm = new ProductsManagerLite(cookies);
                // Ceiling division by the page size: 81 products give (81 + 39) / 40 = 3 pages and
                // 40 give 1. A count of 0 gives an empty queue, so the workers stop at once.
                uint pc = (uint)((pm.GetProductsCount(star) + 39) / 40);

                _pages = new List<uint>();
                for (uint i = 0; i < pc; i++)
                    _pages.Add(i + 1);

                _productInfos = new List<ProductInfo>();
            }

            public uint Star { get { return _star; } private set { _star = value; } }

            public ProductInfo[] AllProductInfos { get { return _productInfos.ToArray(); } }
            public Exception[] Errors { get { return _errorList.ToArray(); } }

            public bool Success { get { return Errors.Length == 0; } }
            /// <summary>
            /// With the constructor's default maxError of 0 this is true from the start, so
            /// GetNextPage hands out no page at all.
            /// </summary>
            public bool NeedStop { get { return _errorList.Count >= _maxError; } }

            /// <summary>
            /// Pages finish in any order, so AllProductInfos follows completion order rather than
            /// page order.
            /// </summary>
            public void PageSuccess(IEnumerable<ProductInfo> productInfos)
            {
                lock (_productInfos)
                    _productInfos.AddRange(productInfos);
            }

            public void PageFaild(uint page, Exception err)
            {
                lock (_errorList)
                    _errorList.Add(err);
            }

            /// <summary>
            /// Returns 0 to mean no more work, which is why page numbers start at 1. Once the
            /// errors reach the limit, the remaining pages stay queued and every worker stops.
            /// </summary>
            public uint GetNextPage()
            {
                lock (_pages)
                {
                    if (NeedStop)
                        return 0;

                    if (_pages.Count == 0)
                        return 0;

                    uint page = _pages[0];
                    _pages.RemoveAt(0);
                    return page;
                }
            }
        }

        public class ProductInfo
        {
            private int _id;
            private string _title;
            private string _subClass;
            private uint _star;
            private string _img;
            private DateTime _overDate;
            private DateTime _postDate;
            private string _price;

            public ProductInfo(int id, string title, string subClass, uint star, string img, DateTime overDate, DateTime postDate, string price = "")
            {
                _id = id;
                _title = title;
                _subClass = subClass;
                _star = star;
                _img = img;
                _overDate = overDate;
                _postDate = postDate;
                _price = price;
            }

            public int Id { get { return _id; } private set { _id = value; } }
            public string Title { get { return _title; } private set { _title = value; } }
            public string SubClass { get { return _subClass; } private set { _subClass = value; } }
            public uint Star { get { return _star; } private set { _star = value; } }
            public string Img { get { return _img; } private set { _img = value; } }
            public DateTime OverDate { get { return _overDate; } private set { _overDate = value; } }
            public DateTime PostDate { get { return _postDate; } private set { _postDate = value; } }
            public string Price { get { return _price; } private set { _price = value; } }

            public override string ToString()
            {
                return string.Format("#{0} {1} {2} star:{3} pt:{4} ot:{5} price:{6}",
                    _id, _title, _subClass, _star, _postDate, _overDate, _price);
            }
        };

        #region Test Membrs

        private void Test() { new ProductsManagerLite().GetProductInfosMultithreading(5, 2, 2); }

        private void TestPage()
        {
            var productManager = new ProductsManagerLite();
            foreach (uint p in Enumerable.Range(1, 10).Select(v => (uint)v))
                foreach (ProductInfo info in ProductsManagerLite.ParseProductInfosFromPage(ProductsManagerLite.GetPageWebContext(p, 3, ref productManager._cookies)))
                Trace.WriteLine(info, string.Format("Page {0}", p));
        }
        #endregion

        internal ProductsManagerLite() { }

        public ProductsManagerLite(string cookies)
        {
            _cookies = cookies;
        }

        public string Cookies { get { return _cookies; } private set { _cookies = value; } }

        /// <summary>
        /// Fetches page 1 once for the count and again inside the loop, so 81 products cost four
        /// requests. Any exception propagates, and the products already read are lost.
        /// </summary>
        public ProductInfo[] GetProductInfos(uint star)
        {
            List<ProductInfo> productInfos = new List<ProductInfo>();

            uint pc = (uint)((GetProductsCount(star) + 39) / 40);
            foreach (uint p in Enumerable.Range(1, (int)pc).Select(v => (uint)v))
            {
                var pp = new List<ProductInfo>();
                uint pcp = GetProductInfos(p, star, ref pp);
                productInfos.AddRange(pp);
            }

            return productInfos.ToArray();
        }

        /// <summary>
        /// Constructing the shared param fetches the count on the calling thread before any worker
        /// starts. The same param object is queued maxThread times, so every worker pulls from one
        /// page queue; maxThread 0 returns an empty array. After DoTask, even one recorded page
        /// error throws an AggregateException of all errors instead of returning the products read.
        /// </summary>
        public ProductInfo[] GetProductInfosMultithreading(uint star, uint maxThread = 2, uint maxErrors = 10)
        {
            var param = new GetProductThreadParam(_cookies, maxThread, star, maxErrors);

            ThreadledTaskFactory.ActionListBuilder aFactory = new ThreadledTaskFactory.ActionListBuilder(GetProductInfosThreading);
            for (uint i = 0; i < maxThread; i++)
                aFactory.Add(param);

            if (aFactory.ActionList.Length == 0)
                return new ProductInfo[] { };

            ThreadledTaskFactory factory = new ThreadledTaskFactory();
            int success = factory.DoTask(aFactory.ActionList);
            if (param.Errors.Length == 0)
                return param.AllProductInfos;
            else
                throw new AggregateException(param.Errors);
        }

        /// <summary>
        /// A failed page is logged and recorded and the worker moves on to the next page; the loop
        /// ends when GetNextPage returns 0.
        /// </summary>
        private void GetProductInfosThreading(object param)
        {
            GetProductThreadParam p = (GetProductThreadParam)param;
            while (true)
            {
                uint page = p.GetNextPage();
                if (page == 0)
                    break;

                try
                {
                    var productInfos = new List<ProductInfo>();
                    uint pc = GetProductInfos(page, p.Star, ref productInfos);
                    p.PageSuccess(productInfos);
                }
                catch (Exception err)
                {
                    Trace.WriteLine(err, "Threading GetProductInfosThreading #" + page);
                    p.PageFaild(page, err);
                }
            }
        }

        public int GetProductsCount(uint star)
        {
            string webContext = GetPageWebContext(1, star, ref _cookies);
            return ProductsManagerLite.GetProductsCount(webContext);
        }

        /// <summary>
        /// Appends to the given list rather than replacing it, and returns that page's
        /// totalPageNum, not the number of rows added. A null list returns 0 without any request.
        /// Parse errors are logged and rethrown, while fetch errors propagate unlogged.
        /// </summary>
        public uint GetProductInfos(uint page, uint star, ref List<ProductInfo> productInfos)
        {
            if (productInfos == null)
                return 0;

            string strPageContext = GetPageWebContext(page, star, ref _cookies);
			uint c;

			try
			{
				c = ProcessPageContext(strPageContext, ref productInfos);
			}
			catch(Exception err)
			{
				Trace.WriteLine(err);
				throw;
			}
			
			return c;
        }

        private uint ProcessPageContext(string webContext, ref List<ProductInfo> productInfos)
        {
            if (productInfos == null)
                return 0;

            // Rows are appended before the page count is parsed, so if that parse throws, the list
            // already holds this page's products.
            productInfos.AddRange(ProductsManagerLite.ParseProductInfosFromPage(webContext));
            return ProductsManagerLite.ParsePageCountFromPage(webContext);
        }

        /// <summary>
        /// Returns the matched fragment that ends in an n / m counter, or an empty string when the
        /// page has none.
        /// </summary>
        public static string GetProductPageNote(string webContext)
        {
            return Regex.Match(webContext, @"产品管理&nbsp;<span style=""color:red; position:relative; top:2px; left: 12px;"">\d+ / \d+</span>").ToString();
        }

        public static int GetProductsCount(string webContext)
        {
            if ((webContext == null) || (webContext.Length == 0))
                return 0;

            // Takes the digits before </span> that follow a slash with only non-digits between
            // them; for 12 / 85</span> that is 85. No match makes int.Parse throw a
            // FormatException.
            Match match = Regex.Match(webContext, @"(?<=/\D*)\d+(?=</span>)");
            return int.Parse(match.ToString());
        }

        //Indicates whether the zero count of the page
        public static bool CheckPageIsZeroCount(string webContext)
        {
            return Regex.IsMatch(webContext, @"您还没有符合查询条件的产品信息。");
        }

        /// <summary>
        /// The pageSize=40 here is what the divisions by 40 elsewhere rely on. The ref cookies
        /// argument is overwritten with the helper's cookies after the request.
        /// </summary>
        public static string GetPageWebContext(uint page, uint star, ref string cookies)
        {
            Http helper = new Http(cookies);
            string webContext = helper.GetResponseString(string.Format("http://hz-managercn.products.cn.alibaba.com/asks/view/products_list.atm?wx_navtag=products_list&styleTemplate=allList&pageSize=40&viewType=allView&starRank={0}&currentPageNum={1}", star, page));
            cookies = helper.Cookies;
            return webContext;
        }

        public static uint ParsePageCountFromPage(string webContext)
        {
            // For totalPageNum="12" the lookbehind lets the match start at the first digit, giving
            // 12; a page without the attribute makes uint.Parse throw.
            return uint.Parse(Regex.Match(webContext, @"(?<=(totalPageNum="")(\d*))\d+").ToString());
        }

        /// <summary>
        /// Each index="N"&gt; marker starts a row, and a row's text runs to the next marker. So k
        /// markers yield at most k - 1 products, and fewer than two yield an empty array.
        /// </summary>
        public static ProductInfo[] ParseProductInfosFromPage(string webContext)
        {
            Regex ri = new Regex("index=\\\"\\d+\\\">");
            MatchCollection msI = ri.Matches(webContext);

            List<ProductInfo> productInfos = new List<ProductInfo>();
            for (int p1 = 1; p1 < msI.Count; p1++)
            {
				string[] dates;
                string star;
                string img;
                DateTime overDate;
                DateTime postDate;
                string price;
                string subClass;
                string title;

                int p0 = p1 - 1;
                string piece = webContext.Substring(msI[p0].Index, msI[p1].Index - msI[p0].Index);


                Regex r0 = new Regex(@"pid=.+?>");
                Match m0 = r0.Match(piece);
                string m0s = m0.ToString();
                // For pid=123"> the substring skips the four characters of pid= and the two
                // closing characters, leaving 123. Without a match, the empty string makes
                // Substring throw, which aborts the whole page.
                int id = Convert.ToInt32(m0s.Substring(startIndex: 4, length: m0s.Length - 6));


                Regex r1_0 = new Regex(@"subclass.+?>");
                Match m1_0 = r1_0.Match(piece);
                string m1_0s = m1_0.ToString();
                Regex r1_1 = new Regex("(.+?)(:?</a>)");
                Match m1_1 = r1_1.Match(m1_0s);
                string m1_1s = m1_1.ToString();
                // The inner match ends with the four characters of </a>, so 32 = 28 + 4 keeps what
                // lies between a 28-character prefix and that tag. A match too short for this
                // throws and aborts the page.
                subClass = m1_1s.Substring(startIndex: 28, length: m1_1s.Length - 32);


                Regex r2_0 = new Regex(@"title.+?>");
                Match m2_0 = r2_0.Match(piece);
                string m2_0s = m2_0.ToString();
                Regex r2_1 = new Regex("(.+?)(:?</a>)");
                Match m2_1 = r2_1.Match(m2_0s);
                string m2_1s = m2_1.ToString();
                // Same cut as for the subclass, with a 29-character prefix: 33 = 29 + 4.
                title = m2_1s.Substring(startIndex: 29, length: m2_1s.Length - 33);


                Regex r3 = new Regex("star_rank.*?\">");
                Match m3 = r3.Match(piece);
                string m3s = m3.ToString();
                // The star text is converted with Convert.ToUInt32 when the ProductInfo is built;
                // text that is not a number throws there and is not caught.
                star = m3s.Substring(startIndex: 16, length: m3s.Length - 20);


                Regex r4 = new Regex("(<img class.*\">)");
                Match m4 = r4.Match(piece);
                string m4s = m4.ToString();
                // The greedy .* runs to the last "> on the line, then 22 leading and 3 trailing
                // characters are cut.
                img = m4s.Substring(startIndex: 22, length: m4s.Length - 25);


                Regex r5 = new Regex(@"</td><td align=.*</td><td al.*</td><td align=""center"">(.*?)</td>");
                Match m5 = r5.Match(piece);
                string m5s = m5.ToString();

                if(m5s.Length > 0)
                {
                    // Only this step is guarded. A date that does not parse under the current
                    // culture, or too few pieces for indices 4 and 8, skips just this row through
                    // continue.
                    dates = m5s.Split(new char[] { '>', '<' });
                    try
                    {
                        overDate = DateTime.Parse(dates[4]);
                        postDate = DateTime.Parse(dates[8]);
                    }
                    catch (Exception err)
                    {
                        Trace.WriteLine(err);
                        continue;
                    }
                }
                else
                {
                    // Rows without the date cells get MaxValue and MinValue instead of being
                    // skipped.
                    overDate = DateTime.MaxValue;
                    postDate = DateTime.MinValue;
                }


				// Matches text such as ¥ 12.50 right after a right-aligned cell opening; the price
				// stays an empty string when absent.
				Regex r6 = new Regex(@"(?<=(<td align=""right"">))¥ \d+\.\d+(?=</td>)");
				Match m6 = r6.Match(piece);
				price = m6.ToString();

                ProductInfo productInfo = new ProductInfo(id, title, subClass, Convert.ToUInt32(star), img, overDate, postDate, price);
                productInfos.Add(productInfo);
            }

            return productInfos.ToArray();
        }
    }
}
