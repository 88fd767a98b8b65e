/*
 * Scrapes a member's detail page. GetWebContent downloads the address built by Account, not Url,
 * and GetCustomer(string) loads the HTML and fills a B2BCustomer with the company name, source
 * URL, contact rows and description. Each field is tried against several fixed XPath layouts in
 * turn, and the first that matches wins. Contact rows are split into label and value by the shared
 * Customer parser. ProcessSpecificNode and its helpers map alternate labels onto one canonical
 * label. IsCustomer decides by host fragment whether a link belongs to this gatherer.
 */
using System;
using System.Linq;
using HtmlAgilityPack;
using X.Unitils;
using System.Diagnostics;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    /// <summary>
    /// b2b会员详细资料页面收集器
    /// </summary>
    public partial class B2BCustomerGatter : B2BCustomerGatterBase
    {
        public B2BCustomerGatter(string url = null, string name = "") : base(url, name)
        {
        }

        /// <summary>
        /// 海词网客户信息收集器测试
        /// </summary>
        private static void Test()
        {
            // Performs a live fetch, then parses a saved local file.
            var url = "http://sample-shop.example/csl-00000000000/";
            var customer = new B2BCustomerGatter().GetCustomer(url);
            Trace.WriteLine(customer.ToString());
            TestLocalFile();
        }

        #region 测试相关

        private static void TestLocalFile()
        {
            // A relative path, resolved from the process's working directory.
            var filePath = @"Datas\sample-shop.example@company@contact.htm";
            var customer = new B2BCustomerGatter().TestGetCustomer(filePath);
            Trace.WriteLine(customer.ToString());
        }

        #endregion 测试相关

        /// <summary>
        /// 获取网站Id
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string GetUrlId(string url)
        {
            // Takes what follows the first .cn. Without .cn, IndexOf gives -1, so the cut starts
            // at index 2.
            var result = url.Substring(url.IndexOf(".cn") + ".cn".Length);
            result = result.CptFirstFrom("-");
            // One trailing slash is dropped.
            if (result.EndsWith("/"))
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// 确定地址是否是客户信息页面地址
        /// </summary>
        /// <returns></returns>
        public static bool IsCustomer(string url)
        {
            // Matches either host fragment; the first check is case-sensitive, the second is not.
            return url.IndexOf(".huicn.hc360.com") != -1
                || url.ToLower().Contains(".china.cn");
        }

        public override string Account
        {
            get
            {
                // Url may carry extra text after an @; only the part before it is used.
                var url = this.Url.Split('@')[0];
                var result = "http://" + url.Substring(url.LastIndexOf('/') + 1) + "/";
                // Only hosts containing b2b get a contact-page path, chosen by /auto or /bas in
                // the original URL.
                if (result.ToLower().Contains("b2b"))
                    if(url.ToLower().Contains("/auto"))
                        result += "/qiche/ownersquare/home";
                    else if (url.ToLower().Contains("/bas"))
                        result += "/bas/company/contact.htm";
                    else
                        result += "/company/contact.htm";
                return result;
            }
        }
        #region 内容解析

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <returns></returns>
        protected override string GetWebContent()
        {
            string cookies = null;
            // Fetches the Account address; the base download ignores cookies.
            var htmlContent
                = this.GetWebContent(this.Account, ref cookies);
            return htmlContent;
        }

        /// <summary>
        /// 根据獲取的信息內容獲取客戶信息
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override Customer GetCustomer(string webContent)
        {
            // Loads the already decoded string with no encoding setting.
            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(webContent);
            var customer = new B2BCustomer();
            FillCompanyName(customer, document);

            // Uses the same part before @ as Account.
            customer.Url = this.Url.Split('@')[0];

            FillCompanyContect(customer, document);
            FillCompanyDesc(customer, document);

            return customer;
        }
        /// <summary>
        /// 获取公司名称
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private void FillCompanyName(B2BCustomer customer, HtmlDocument document)
        {
            //格式："/html/body/div[6]/div[3]/div[1]/div[2]/div[1]/div/h1"，
            //新格式："/html/body/div[6]/div[3]/div[1]/div[2]/div[1]/div/h1"
            //传统格式："/html/body/div[5]/div[2]/div[1]/div[1]/div[1]/div/h1"
            //将对方网站打开，然后响应的节点上，右键显示源代码，将路径粘贴到这儿即可
            var companyNameNode = document.DocumentNode.SelectSingleNode("/html/body/div[6]/div[3]/div[1]/div[2]/div[1]/div/h1")
                ?? document.DocumentNode.SelectSingleNode("/html/body/div[7]/div[3]/div[1]/div[2]/div[1]/div/h1")
                ?? document.DocumentNode.SelectSingleNode("/html/body/div[5]/div[2]/div[1]/div[1]/div[1]/div/h1");
            // When no layout matches, CompanyName stays unset.
            if (companyNameNode != null)
            {
                customer.CompanyName = companyNameNode.InnerText.Trim();
            }
        }

        /// <summary>
        /// 处理自定义的文件节点
        /// </summary>
        /// <param name="custome"></param>
        /// <param name="nodeHtml"></param>
        /// <returns></returns>
        private bool ProcessSpecificNode(B2BCustomer custome, string nodeHtml)
        {
            nodeHtml = nodeHtml.Trim();
            if (nodeHtml.StartsWith("<a href=\"mqq://im"))
            {
                nodeHtml = nodeHtml.Replace("target=\"_blank\"", "");
            }
            string key, value;
            // A row without any colon throws with the raw HTML in the message, so callers must
            // expect ArgumentException.
            if (!this.ParseCustomerInfo(nodeHtml, out key, out value))
            {
                //收集失败，抛出错误
                throw new ArgumentException("'" + nodeHtml + "'");
            }
            // A key that still holds markup means the first colon lay inside a tag, so the row is
            // not treated as a label.
            if (key.Contains("\"icon")
                || key.Contains("span class") || key.Contains("div class")
                || key.Contains("input id"))
            {
                return false;
            }

            // The helpers run in this order, and the first that returns true ends the chain. Each
            // compares against labels written with a trailing full-width colon.
            if (this.ProcessFaxNumber(custome, key, value))
            {
                return true;
            }

            if (this.ProcessMobile(custome, key, value))
            {
                return true;
            }

            if (this.ProcessPhone(custome, key, value))
            {
                return true;
            }

            if (this.ProcessEmail(custome, key, value))
            {
                return true;
            }

            if (this.ProcessBusinessType(custome, key, value))
            {
                return true;
            }

            if (this.ProcessBanInfo(custome, key, value))
            {
                return true;
            }

            if (this.ProcessArea(custome, key, value))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 处理傳真號碼
        /// </summary>
        /// <param name="custome"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ProcessFaxNumber(B2BCustomer custome, string key, string value)
        {
            var keys = new[] { "传真：" };

            if (keys.Contains(key))
            {
                // Stored under the first label, with the number reformatted.
                custome.FillCustomerInfo(keys[0], FormatFaxNumber(value));
                return true;
            }
            return false;
        }
        /// <summary>
        /// 格式化传真
        /// </summary>
        /// <param name="faxNum"></param>
        /// <returns></returns>
        internal static string FormatFaxNumber(string faxNum)
        {
            // Numbers under 8 characters are returned as they are; null throws.
            if (faxNum.Length < 8)
            {
                return faxNum;
            }
            // All dashes are removed, so the length check runs again on the stripped text.
            if (faxNum.IndexOf("-") > -1)
            {
                faxNum = faxNum.Replace("-", "");
            }
            if (faxNum.Length < 8)
            {
                return faxNum;
            }
            // Splits into prefix, four and four: 0571-12345678 becomes 057112345678 and then
            // 0571-1234-5678. Exactly 8 digits give an empty prefix, e.g. -1234-5678.
            string sp1 = faxNum.Substring(0, faxNum.Length - 8);
            string sp2 = faxNum.Substring(faxNum.Length - 8, 4);
            string sp3 = faxNum.Substring(faxNum.Length - 4, 4);
            return string.Format("{0}-{1}-{2}", sp1, sp2, sp3);
        }

        /// <summary>
        /// 处理手机号码
        /// </summary>
        /// <param name="custome"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ProcessMobile(B2BCustomer custome, string key, string value)
        {
            var keys = new[] { "手机：", "移动电话：" };

            if (keys.Contains(key))
            {
                // Both labels are stored under 手机：, which FillCustomerInfo's FormatKey shortens to
                // 手机.
                custome.FillCustomerInfo(keys[0], value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 处理電話号码
        /// </summary>
        /// <param name="custome"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ProcessPhone(B2BCustomer custome, string key, string value)
        {
            var keys = new[] { "电话：", "固定电话：" };

            if (keys.Contains(key))
            {
                // Both labels are stored under 电话：, shortened to 电话 by FormatKey.
                custome.FillCustomerInfo(keys[0], value);
                return true;
            }
            return false;
        }

        private bool ProcessEmail(B2BCustomer customer, string key, string value)
        {
            var emails = new[] { "邮箱：", "E-mail：" };

            if (emails.Contains(key))
            {
                // Both labels are stored under 邮箱：, shortened to 邮箱 by FormatKey.
                customer.FillCustomerInfo(emails[0], value);
                return true;
            }
            return false;
        }

        private bool ProcessBusinessType(B2BCustomer customer, string key, string value)
        {
            var businessTypes = new[] { "经营模式：", "企业性质：" };
            // When the key itself contains 经营模式：, the rest of the key is stored as the business
            // mode and the row's value as 企业性质, so one row fills both fields.
            if (key.Contains(businessTypes[0]))
            {
                var str = key.Replace(businessTypes[0], "");
                customer.FillCustomerInfo(businessTypes[0], str);
                str = value;
                customer.FillCustomerInfo(businessTypes[1], str);
                return true;
            }
            else if (key.Contains(businessTypes[1]))
            {
                // The nature is taken from the key text after the label, and the value is not
                // used.
                customer.FillCustomerInfo(businessTypes[1], key.Replace(businessTypes[1], ""));
                return true;
            }
            else if (businessTypes.Contains(key))
            {
                // A plain label is stored with its value.
                customer.FillCustomerInfo(key, value);
                return true;
            }

            return false;
        }

        private bool ProcessBanInfo(B2BCustomer customer, string key, string value)
        {
            var busineses = new[] { "主营：", "产品详细说明：", "服务详细说明：" };
            if (busineses.Contains(key))
            {
                // Main business, product description and service description all go to 主营.
                customer.FillCustomerInfo(busineses[0], value);
                return true;
            }
            return false;
        }

        private bool ProcessArea(B2BCustomer customer, string key, string value)
        {
            if (key.Equals("地区："))
            {
                // Goes through the Area setter, which also fills Province and City.
                customer.Area = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 填充公司联系方式
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="document"></param>
        private void FillCompanyContect(B2BCustomer customer, HtmlDocument document)
        {
            var path
                = "/html/body/div[6]/div[5]/div[1]/div[2]/div[1]/div[1]/div[2]/div[2]";
            // The div[6] layout is checked first, and it alone falls back to reading every child
            // node.
            var contactNode = document.DocumentNode.SelectSingleNode(path);
            if (contactNode != null)
            {
                // When the node has no div children, FillNewStyleConectInfo has already read the
                // node itself as one row before returning false; each child is then read as a row
                // as well.
                if (this.FillNewStyleConectInfo(customer, contactNode))
                {
                    return;
                }
                else
                {
                    foreach (var node in contactNode.ChildNodes)
                    {
                        FillConectInfo(customer, node);
                    }
                    return;
                }
            }

            // The other layouts are tried only when div[6] is absent. For these, a node without
            // div rows is read once as a single row, and the search moves on to the next layout.
            path = "/html/body/div[7]/div[5]/div[1]/div[2]/div[1]/div[1]/div[2]/div[2]";
            contactNode = document.DocumentNode.SelectSingleNode(path);
            if (this.FillNewStyleConectInfo(customer, contactNode))
            {
                return;
            }
            path = "/html/body/div[5]/div[3]/div[1]/div[2]/div[1]/div[1]/div[2]/div[2]";
            contactNode = document.DocumentNode.SelectSingleNode(path);
            if (this.FillNewStyleConectInfo(customer, contactNode))
            {
                return;
            }
        }

        /// <summary>
        /// 填充新格式下的联系信息
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="contactNode"></param>
        private bool FillNewStyleConectInfo(B2BCustomer customer, HtmlNode contactNode)
        {
            // A missing node reports false, so the caller tries its next layout.
            if (contactNode == null)
            {
                return false;
            }
            var nodes = contactNode.GetChildNodes("div");
            // False tells the caller that no div rows were found, even though the node itself was
            // read.
            if (nodes.Count == 0)
            {
                this.FillConectInfo(customer, contactNode);
                return false;
            }
            foreach (var node in nodes)
            {
                this.FillConectInfo(customer, node);
            }
            return true;
        }

        /// <summary>
        /// 对指定的节点进行填充客户信息
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="node"></param>
        private void FillConectInfo(B2BCustomer customer, HtmlNode node)
        {
            // A row needs a label node and a value node; shorter nodes are skipped.
            if (node.ChildNodes.Count < 2)
            {
                return;
            }
            string key
                , value;
            // The label text and value HTML are joined and split at the first colon, as in the
            // certified gatherer.
            if (this.ParseCustomerInfo(
                (node.ChildNodes[0].InnerText + node.ChildNodes[1].InnerHtml)
                , out key, out value))
            {
                if (key.Equals("收货地址："))
                {
                    return;
                }
                customer.FillCustomerInfo(key, value);
            }
        }

        /// <summary>
        /// 填充公司简介信息
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="document"></param>
        private void FillCompanyDesc(B2BCustomer customer, HtmlDocument document)
        {
            // Tries the div[5], div[6] and div[7] layouts in that order.
            var descNode =
                document.DocumentNode.SelectSingleNode(@"/html/body/div[5]/div[3]/div[1]/div[2]/div[1]/div[2]/div/div[2]/div/div[1]")
                ?? document.DocumentNode.SelectSingleNode(@"/html/body/div[6]/div[5]/div[1]/div[2]/div[1]/div[2]/div/div[2]/div/div[1]")
                ?? document.DocumentNode.SelectSingleNode(@"/html/body/div[7]/div[5]/div[1]/div[2]/div[1]/div[2]/div/div[2]/div/div[1]");

            if (null != descNode)
            {
                // The parent's text becomes the description, not the matched node's, cleaned by
                // RemovalN and RemovalTrim.
                customer.CompanyDesc = descNode.ParentNode.InnerText.RemovalN().RemovalTrim();
            }
        }

        #endregion 内容解析
    }
}
