/*
 * Turns HTML from a 1688.com shop's offer list pages into ProductInfo records, and reads the page
 * and item totals from the list's pagination block. GetProductPageUrl builds the address of a list
 * page, and the caller supplies the fetched HTML. ParseProducts first flattens the HTML and cuts
 * out the offer list with GetProductsListContent. It then parses that fragment as XML and walks
 * each offer block with XPath. ParseOldStyleProduct does the same for the older layout from a
 * navigator the caller has already built. Both parsers get each product's id from its link through
 * ParseProductIdFromUrl.
 */
using System;
using System.Linq;
using X.CommLib.Net.Page;
using System.IO;
using System.Xml.XPath;
using System.Web;
using X.CommLib.Calculator;

namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaWebSite
{
    public static class ProductGetterLite
    {
        /// <summary>
        /// One offer as read from a list page. Every property can be set after construction.
        /// ParseOldStyleProduct can leave Id, ImgUrl or Price null, while ParseProducts skips any
        /// offer whose image or price is missing.
        /// </summary>
        public class ProductInfo
        {
            private string _id;
            private string _title;
            private string _url;
            private string _imgUrl;
            private string _price;
            private bool _isAlipay;

            public ProductInfo(string id, string title, string url, string imgUrl, string price, bool isAlipay)
            {
                _id = id;
                _title = title;
                _url = url;
                _imgUrl = imgUrl;
                _price = price;
                _isAlipay = isAlipay;
            }

            public string Id
            {
                get { return _id; }
                set { _id = value; }
            }

            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }

            public string Url
            {
                get { return _url; }
                set { _url = value; }
            }

            public string ImgUrl
            {
                get { return _imgUrl; }
                set { _imgUrl = value; }
            }

            public string Price
            {
                get { return _price; }
                set { _price = value; }
            }

            public bool IsAlipay
            {
                get { return _isAlipay; }
                set { _isAlipay = value; }
            }

            public override string ToString()
            {
                // Only Id, Title and Url are shown; the image, price and Alipay flag are left out.
                return string.Format("Id:{0}, Title:{1}, Url:{2}", Id, Title, Url);
            }
        }

        #region 获取商品

        /// <summary>
        /// The offer list page of aliName's shop. The page number is inserted as is, so page 3 gives
        /// "...offerid-p3.html".
        /// </summary>
        public static string GetProductPageUrl(string aliName, int page)
        {
            return @"http://" + aliName + @".1688.com/page/offerlist-pname--offerid-p" + page.ToString() + ".html";
        }

        /// <summary>
        /// Cuts the offer list out of the whole page with FindStaticPageHelper. ParseProducts
        /// treats a null result as "no list on this page".
        /// </summary>
        public static string GetProductsListContent(string webContent)
        {
            // The attribute marks where the list is, the ul opens it, and the pagination div that
            // follows the list marks its end.
            string ProductListParam = @" data-role=""offer-list""";
            string ProductListStartTag = @"<ul class=""offerlist"">";
            string ProductListEndTag = @"<div class=""pagination-div m-container "">";

            return FindStaticPageHelper.FindStaticPageByLabel(webContent,
                ProductListParam,
                ProductListStartTag,
                ProductListEndTag);
        }

        /// <summary>
        /// Both outputs start at 0. They stay 0 when a marker is missing, the cut text is 7
        /// characters or shorter, or the number does not parse, because int.TryParse writes 0 on
        /// failure.
        /// </summary>
        public static void ParseProductPageCount(string webContext, out int pageCount, out int productCount)
        {
            /*            
            <div class="pagination-div m-container ">
                <div class="page-count fl">
                    <span class="page-count-items">共 <span class="wp-page-custom-content">50</span> 条</span>
                    <span class="page-count-pages">1/ 5 页</span>
                </div>
                <div class="pagination fr">
                    <span class="disabled pagination-nav wp-page-custom-content"><a href="#">首页</a></span>
                    <span class="disabled pagination-nav"><a href="#"><<</a></span>
                    <span class="pages current">1</span>
                    <span class="page"><a href="/offerlist/1.html">2</a></span>
                    <span class="page"><a href="/offerlist/2.html">3</a></span>
                    <span class="next "><a href="/offerlist/2.html">>></a></span>
                    <span class="last wp-page-custom-content"><a href="/offerlist/4.html">末页(共4页)</a></span>
                </div>
            </div>
             */

            pageCount = 0;
            productCount = 0;
            string html = FindStaticPageHelper.FindStaticPageByLabel(webContext,
                @" class=""page-count-pages""",
                @">",
                "</span>");

            if (!string.IsNullOrEmpty(html) && html.Length > 7)
            {
                // The page total lies between the slash and " 页". In the sample above, "1/ 5 页"
                // gives " 5", and int.TryParse accepts the leading space, giving 5.
                int i = html.IndexOf('/');
                int j = html.IndexOf(" 页", i + 1);
                int.TryParse(html.Substring(i + 1, j - i - 1), out pageCount);
            }

            // The item total is cut up to a page-count span that carries style="display:none;", so
            // this only matches pages whose page-count span has that exact attribute.
            html = FindStaticPageHelper.FindStaticPageByLabel(webContext,
                @" class=""page-count-items""",
                @">",
                @"<span class=""page-count-pages"" style=""display:none;"">");

            if (!string.IsNullOrEmpty(html) && html.Length > 7)
            {
                int i = html.IndexOf(">");
                int j = html.IndexOf("<", i + 1);

                string str = html.Substring(i + 1, j - i - 1);

                //<span class="page-count-items">共 <span class="ng-binding">43</span> 条</span>
                // The inner span's text is the number itself, with no tag left around it.
                int u = str.IndexOf(">");
                // str stops at the first '<' after i, so it holds no '<' and v is -1 here. The
                // number is therefore read from after str's first '>', or from all of str when it
                // has none.
                int v = str.IndexOf("<", u + 1);
                int.TryParse(v < 0 ? str.Substring(u + 1) : str.Substring(u + 1, v - u - 1), out productCount);
            }
        }

        /// <summary>
        /// 解析老款页面风格的产品
        /// </summary>
        public static ProductInfo[] ParseOldStyleProduct(XPathNavigator navigator)
        {
            // The old layout keeps each offer in a plain li: a link to /offer/ID.html titled with the
            // offer, its picture, and the price in a span; Alipay shown as an em.
            var products = new System.Collections.Generic.List<ProductInfo>();
            // This matches any li, anywhere in the document, that has a direct a child whose href
            // contains "offer/". The li's first a child then supplies the href and the title.
            XPathNodeIterator nodeIterator = navigator.Select(@"//li[a[contains(@href, 'offer/')]]");
            while (nodeIterator.MoveNext())
            {
                var node = nodeIterator.Current;
                var link = node.SelectSingleNode("a");
                var img = node.SelectSingleNode(".//img");
                var price = node.SelectSingleNode(".//span");
                var url = link.GetAttribute("href", "");
                // The id is null when the href lacks "offer/" or a later ".html". Image and price
                // stay null when the li has no img or span. IsAlipay is true when any em sits
                // inside the li.
                products.Add(new ProductInfo(ParseProductIdFromUrl(url), link.GetAttribute("title", "").Trim(), url,
                    img == null ? null : img.GetAttribute("src", ""), price == null ? null : price.Value, node.SelectSingleNode(".//em") != null));
            }
            return products.ToArray();
        }

        /// <summary>
        /// For example, "/offer/1256149800.html" gives i = 1 and j = 17. Substring(7, 10) then
        /// returns "1256149800", since the 6 characters of "offer/" are skipped.
        /// </summary>
        private static string ParseProductIdFromUrl(string url)
        {
            int i = url.IndexOf("offer/");
            int j = url.IndexOf(".html", i + 1);

            // Without "offer/", i is -1 and the guard returns null, even if ".html" was found.
            if (i > -1 && j > -1)
            {
                return url.Substring(i + 6, j - i - 6);
            }

            return null;
        }

        /// <summary>
        /// 解析s.1688.com域名下商铺的商品列表
        /// http://s-1688-com.alicdn.com/s6/sns/wp_common/widget_different_visitor/js/offerUrl.js?t=2013062218.js
        /// <li data-index="0">
        ///     <div class="cnt-model">
        ///         <div class="cnt-img">
        ///             <a href="/offer/1256149800.html" target="_offer" monitor="baobeiimgAli" target="_blank" trace="wp_offer_list" title="" data-cli-wporder="0">
        ///                  <img src="http://cbu01.alicdn.com/img/ibank/2015/144/637/2637736441_320698660.310x310.jpg" width="155px" height="155px"/>
        ///             </a>
        ///         </div>
        /// 
        ///         <div class="cnt-padding"></div>
        ///         <div class="cnt-desc">
        ///             <a class="cnt-title" href="/offer/1256149800.html" target="_offer" monitor="baobeinameAli" target="_blank" trace="wp_offer_list" title="粉色婚礼室内人造假花束客厅摆设假花摆设吊兰一帆风顺 批发" data-cli-wporder="0">
        ///                     粉色婚礼室内人造假花束客厅摆设假花摆设吊兰一帆风顺 批发
        ///             </a>
        ///         </div>
        /// 
        ///         <div class="clear"></div>
        ///         <div class="cnt-left cnt-price-wrap">
        ///             <span class="cnt-price cnt-price-high" title="商品零售价：8.3">￥8.3</span> 
        ///             <em>3519.0</em> 
        ///             <span class="cnt-price cnt-price-high" title="商品零售价：8.3">元/件</span> 
        ///             <b class="status-alipay">支持支付宝</b>
        ///         </div>
        ///     </div>
        /// </li>
        /// </summary>
        /// <param name="webContent"></param>
        public static ProductInfo[] ParseProducts(string webContent)
        {
            //去除换行
            webContent = webContent.Replace("\r", "");
            webContent = webContent.Replace("\n", "");
            // The string in this call is a tab character. Line breaks and tabs are all removed
            // before the list is cut out.
            webContent = webContent.Replace("	", "");

            string navigatorText = GetProductsListContent(webContent);
            // The page has no offer list, so there is nothing to parse.
            if (navigatorText == null) return null;

            // XPathDocument reads the fragment as XML and throws if it is not well-formed. This is
            // stricter than a browser reading the same HTML.
            XPathDocument document = new XPathDocument(new StringReader(navigatorText));            
            XPathNavigator navigator = document.CreateNavigator();
            if (navigator == null) return null;

            // The class test compares the whole attribute value, so a cnt-model div with any extra
            // class is not matched.
            string xpath = @"//ul/li[@data-index]/div[@class=""cnt-model""]";
            XPathNodeIterator nodeIterator = navigator.Select(xpath);
            if (nodeIterator.Count == 0) return null;

            // The array is sized to every matched block. A block skipped below does not fill its
            // slot, so the slots at the end stay null and the array length is not the number of
            // products read.
            ProductInfo[] products = new ProductInfo[nodeIterator.Count];
            int index = 0;
            string id, title, url, imgUrl, price;
            XPathNavigator node;
            bool isAlipay;

            XPathNavigator titleNode;
            XPathNavigator imgUrlNode;
            XPathNavigator priceNode;

            while (nodeIterator.MoveNext())
            {                
                node = nodeIterator.Current;

                //Title
                xpath = @"div[@class=""cnt-desc""]/a";
                titleNode = node.SelectSingleNode(xpath);
                // A block with no title link is skipped, and its id and url are skipped with it.
                if (titleNode == null) continue;
                title = titleNode.GetAttribute("title", "").Trim();

                //Url
                url = titleNode.GetAttribute("href", "");

                //Id
                id = ParseProductIdFromUrl(url);

                //ImgUrl
                xpath = @"div[@class=""cnt-img""]/a/img";
                imgUrlNode = node.SelectSingleNode(xpath);
                if (imgUrlNode == null) continue;
                imgUrl = imgUrlNode.GetAttribute("src", "");

                //Price
                xpath = @"div[@class=""cnt-left cnt-price-wrap""]/span";
                priceNode = node.SelectSingleNode(xpath);
                if (priceNode == null) continue;
                // The first span's text includes the currency sign, for example "￥8.3"; it is not
                // a bare number.
                price = priceNode.Value;

                //Pay
                xpath = @"div[@class=""cnt-left cnt-price-wrap""]/b";
                // Any b element in the price block counts as Alipay support, whatever its class or
                // text.
                isAlipay = node.SelectSingleNode(xpath) != null;

                products[index] = new ProductInfo(id, title, url, imgUrl, price, isAlipay);
                index++;
            }

            return products;
        }
        #endregion

        #region 测试代码
        private static void Test()
        {
        }
        #endregion
    }
}
