/*
 * Base for walking a paged customer list page by page. Subclasses parse each page, while this
 * class keeps the current URL, the last page's content and the cookies between requests.
 * MoveNextPage loads the start URL on its first call and NextUrl after that. It cleans the HTML
 * through ParseWebContent, then asks the subclass for the current page, the page total and the
 * next URL, in that order. CreateCustomerGatter passes the stored content to the subclass and
 * returns null until a page has loaded.
 */
using System.Collections.Generic;
using X.CommLib.Function;
using X.CommLib.Guard.Exception;
using X.CommLib.Net.Page;
using X.CommLib.Calculator;
using SelbeDor.Util;
using X.CommLib.Ctrl;

namespace X.CommLib.AliBaBa.Spiders
{
    public abstract class CustomerListGatter : ICustomerListGatter
    {
        private string _currentUrl;
        /// <summary>
        /// Null until a page has been loaded. While it is null, MoveNextPage fetches _currentUrl
        /// instead of NextUrl.
        /// </summary>
        private string _webContent;
        /// <summary>
        /// Starts null and is passed by ref to every fetch, so cookies set by one page are sent
        /// with the next.
        /// </summary>
        private string _cookies;

        #region 获取下一页Url,当前页Url,总页数,当前页

        /// <summary>
        /// 获取下一页的URL
        /// </summary>
        public string NextUrl { get; private set; }

        /// <summary>
        /// 获取下一页的Url
        /// </summary>
        protected abstract string ParseNextPageUrl(string webContent);

        /// <summary>
        /// 当前列表页的URL
        /// </summary>
        public string CurrentUrl
        {
            get { return _currentUrl; }
            // Setting it starts the list again from that page.
            protected set { _currentUrl = value; _webContent = null; }
        }

        /// <summary>
        /// 解析信用网页源代码
        /// </summary>
        protected virtual string ParseWebContent(string webContent)
        {
            // Removes tabs and non-overlapping runs of eight spaces. For example, a run of 12
            // spaces keeps 4 and a run of 16 keeps none.
            webContent = webContent.Replace("	", "").Replace("        ", "");
            // Side effect: every processed page is also written to a file in the data folder.
            FileHelper.SaveFile(System.IO.Path.Combine(Context.DataDirectory, "webcontent.txt"), webContent);

            return webContent;
        }

        /// <summary>
        /// 预首次获取的Html做部分预处理,产生可以直接调用NetPage.Get(url, ref cookies)来获取
        /// 网页的Url
        /// </summary>
        protected virtual string PreParseWebContent(string currentUrl, string webContent)
        {
            return currentUrl;
        }

        /// <summary>
        /// 获取指定URL的内容
        /// </summary>
        protected virtual string GetWebContent(string url, ref string cookie)
        {
            return NetPage.Get(url, ref cookie);
        }

        /// <summary>
        /// 用于IP被封了之后使用一种静态的已经存在的列表页信息进行调试的方法
        /// </summary>
        protected void TestWebContent(string filePath)
        {
        }

        #endregion

        #region 搜索参数-子类修改搜索参数(搜索页面未使用)

        /// <summary>
        /// 是否需要Cookies
        /// </summary>
        protected virtual bool NeedCookies
        {
            get { return true; }
        }
        #endregion

        #region 总页数/当前页(搜索页面未使用)

        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrnetPage { get; protected set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageAmount { get; protected set; }

        protected abstract int ParsePageAmount(string webContent);

        protected abstract int ParseCurrentPage(string webContent);

        #endregion

        #region 搜索客户-子类实现搜索具体内容(搜索页面未使用)
        protected CustomerListGatter(string url)
        {
            // NextUrl stays null here, so the first MoveNextPage loads this URL.
            _currentUrl = url;
            CurrnetPage = 0;
        }

        /// <summary>
        /// 搜索下一页的列表内容,用于获取下一组客户信息
        /// </summary>
        /// <returns>下一列表页存在返回True,否则返回False</returns>
        public bool MoveNextPage()
        {
            // The start URL is used before any page has loaded, and NextUrl from the previous page
            // after that.
            var url = _webContent == null ? _currentUrl : NextUrl;
            if (string.IsNullOrEmpty(url))
            {
                // Returning false leaves the current URL, the content and the counts unchanged.
                return false;
            }

            var webContent = GetWebContent(url, ref _cookies);
            // The URL is recorded before parsing, so CurrentUrl names the fetched page even if a
            // parse step below throws.
            _currentUrl = url;
            _webContent = ParseWebContent(webContent);
            CurrnetPage = ParseCurrentPage(_webContent);
            PageAmount = ParsePageAmount(_webContent);
            // A subclass that returns null or "" here makes the next MoveNextPage return false,
            // which ends the walk after this page.
            NextUrl = ParseNextPageUrl(_webContent);
            return true;
        }

        /// <summary>
        /// 获取当前列表页中的所有客户信息-搜索到或注册到列表页中
        /// </summary>
        public ICustomerGatter[] CreateCustomerGatter()
        {
            // Returns null before the first successful MoveNextPage, or after CurrentUrl has been
            // set.
            if (string.IsNullOrEmpty(_webContent))
            {
                return null;
            }

            return CreateCustomerGatter(_webContent);
        }

        /// <summary>
        /// 获取当前列表页中的所有客户信息-搜索到或注册到列表页中
        /// </summary>
        protected abstract ICustomerGatter[] CreateCustomerGatter(string webContent);

        /// <summary>
        /// 显示已经获取的客户数据
        /// </summary>
        private static void OutputCustomerInfo(IEnumerable<ICustomerGatter> gatters)
        {
        }

        /// <summary>
        /// 测试代码
        /// </summary>
        protected static void TestCustomerListGatter(ICustomerListGatter gatter, bool outputCustomerInfo = false)
        {
        }

        private static void OutputListGatterInfo(string title, ICustomerListGatter gatter)
        {
        }
        #endregion
    }
}
