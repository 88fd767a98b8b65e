/*
 * Scrapes a certified member's company page. GetCustomer(string) parses the HTML with the GB2312
 * setting, finds the company info block by one fixed XPath, and feeds each row's label and value
 * into a B2BCustomer. IsCertifiedCustomer downloads a page and looks for a certification marker
 * comment; the factory in this namespace uses it to choose this gatherer. The URL helpers derive a
 * shop id and build a contact-page address from it. Account gives null for these pages.
 */
using System;
using HtmlAgilityPack;
using System.Diagnostics;
using X.Unitils;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    /// <summary>
    ///  b2b认证会员页面采集器
    ///  url="http://tfbus.b2b.hc360.com/shop/company.html"
    /// </summary>
    public partial class B2BCertifiedCustomerGatter : B2BCustomerGatterBase
    {
        public B2BCertifiedCustomerGatter(string url = null, string name = "") : base(url, name)
        {
        }

        /// <summary>
        /// 海词网客户信息收集器测试
        /// </summary>
        private static void Test()
        {
            var url = "http://sample-shop.example/shop/company.html";
            var customer = new B2BCertifiedCustomerGatter().GetCustomer(url);
            Trace.WriteLine(customer.ToString());
        }
        #region URL格式化相关

        /// <summary>
        /// 获取客户信息链接
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string GetCompanyInfoUrl(string url)
        {
            // For an id X, the result is the fixed contact-page address with id-X inserted.
            var id = GetUrlId(url);
            var companyInfoUrl = @"http://www.b2b.hc360.com/b2b/lu:a-user-detail/id-" + id
                + "/page-service/role-others-subrole-service--service-contactus.html";
            return companyInfoUrl;
        }

        /// <summary>
        /// 获取网站Id
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string GetUrlId(string url)
        {
            // A url without ".cn" is a shop address (http://id.b2b.hc360.com/...): its host. A
            // ".b2b" part after the id is cut off.
            var result = url.IndexOf(".cn") < 0 ? url.CptFirstFrom("//") : url.Substring(url.IndexOf(".cn")).CptFirstFrom("/");
            // Only a match after position 0 cuts, so a result that starts with .b2b is kept whole.
            if (result.IndexOf(".b2b") > 0)
            {
                result = result.Substring(0, result.IndexOf(".b2b"));
            }
            return result;
        }

        #endregion URL格式化相关

        #region 判断是否已经认证

        /// <summary>
        /// 是否认证
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool IsCertifiedCustomer(string url)
        {
            string cookies = null;
            // No cookies are sent; the base download ignores the cookie argument.
            var webContent = new B2BCertifiedCustomerGatter().GetWebContent(url, ref cookies);
            // The marker must appear after position 0, so a page that starts with it counts as not
            // certified.
            return webContent.IndexOf("<!--该语言已经通过B2B认证：英语-->") > 0;
        }

        public override string Account
        {
            get
            {
                // No account address is derived for certified pages.
                return null;
            }
        }

        #endregion 判断是否已经认证

        /// <summary>
        /// 根据页面內容初步判断是否是认证客户详细页面
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override bool IsCustomerPage(string webContent)
        {
            // A page counts only when it holds the clients_name span after its first character and
            // is longer than 1024 characters, so short replies are rejected.
            return webContent.IndexOf("<span class=\"clients_name\">") > 0
                && webContent.Length > 1024 * 1;
        }

        #region 分析器

        /// <summary>
        /// 填充联系人信息
        /// </summary>
        /// <param name="htmlNode"></param>
        /// <param name="customer"></param>
        private void FillContactInfo(HtmlNode htmlNode, B2BCustomer customer)
        {
            // A missing block leaves the customer empty rather than failing.
            if (htmlNode == null)
            {
                return;
            }
            foreach (var node in htmlNode.ChildNodes)
            {
                // A row needs a label node and a value node; shorter rows are skipped.
                if (node.ChildNodes.Count < 2)
                {
                    continue;
                }
                string key
                    , value;
                // The label's text and the value's HTML are joined, e.g. 电话： + <b>0571-1</b>, then
                // split at the first colon with markup removed from the value, giving 电话 and
                // 0571-1.
                if (this.ParseCustomerInfo((node.ChildNodes[0].InnerText + node.ChildNodes[1].InnerHtml)
                    , out key, out value))
                {
                    customer.FillCustomerInfo(key, value);
                }
            }
        }

        /// <summary>
        /// 根据网站信息获取客户信息
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override Customer GetCustomer(string webContent)
        {
            var contactPage
                = CtrlUtils.HtmlDocument.ParseHtmlDocument(webContent,
                CtrlUtils.HtmlDocument.ParseEncodingName.GB2312).DocumentNode;
            var customer = new B2BCustomer();
            // One fixed path into the company base info block; if it matches nothing, the customer
            // comes back empty.
            var path = @"/html/body/div[@id=""content_wrap""]/div[1]/div[@class=""side_c clearfix""]/div[@class=""main_box""]/div[@class=""side_content""]/div[@class=""com_info""]/div[@class=""com_base_info""]/div[1]";
            var node
                = contactPage.SelectSingleNode(path);
            this.FillContactInfo(node, customer);
            return customer;
        }

        #endregion 分析器
    }
}
