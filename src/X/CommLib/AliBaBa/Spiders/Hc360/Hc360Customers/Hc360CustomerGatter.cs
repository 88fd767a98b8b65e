/*
 * Gathers one company's details from its shop pages into an Hc360Customer. The constructor takes
 * the account from the list address and fails for any other form. GetCustomer then fills the
 * record in three steps: the company page's contact table, read by fixed row positions; the about
 * page's paragraphs, read by bracketed labels; and the about page's basic-information table, read
 * by row headings. Every page is fetched from {account}.b2b.hc360.com, with any cookies value from
 * the list address passed along. CustomerProperties names the fields that are saved to a table.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace X.CommLib.AliBaBa.Spiders.Hc360.Hc360Customers
{
    public class Hc360CustomerGatter : CustomerGatter
    {
        #region Test and comment
        private static void Test()
        {
            var customer5 = new Hc360CustomerGatter("http://sampleshop.b2b.example").GetCustomer();
            const string cnnstr = @"Data Source=e:\source\project\ALiQiChaCha\bin\Debug\Config\AllRecord.db;Version=3;New=True;Compress=True;";
            using (var dao = new X.CommLib.DataBase.SQLServerCe20DAO(cnnstr))
            {
                Hc360Customer.SaveToDatabase(customer5, dao);
            }
        }
        #endregion

        /// <summary>
        /// Each read builds a new array of new objects, so a caller that changes one leaves later
        /// reads unaffected. These 14 names, in this order, are the columns that
        /// Hc360Customer.SaveToDatabase writes.
        /// </summary>
        public static CustomerProperty[] CustomerProperties
        {
            get
            {
                return new CustomerProperty[]
                       {
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.CompanyName2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.CompanyPrest2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.CompanyCertific2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.CompanyArea2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.CompanyAddr2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.CompanyPost2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.CompanyOThers2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.ContactSex2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.ContactName2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.ContactJob2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,                                    
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.ContactTel2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.ContactMobile2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.ContactFax2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                               new CustomerProperty
                               {
                                       PropertyName = Hc360Customer.WebSrcUrl2PropertyName,
                                       PropertyType = typeof (string),
                                       DefaultValue = string.Empty,
                               },
                       };
            }
        }

        /// <summary>
        /// The record that every Fill method writes into; GetCustomer returns this same object.
        /// </summary>
        private readonly Hc360Customer _hc360Customer;
        /// <summary>
        /// Set once from the address and used as the sub-domain of every shop page.
        /// </summary>
        private readonly string _account;

        /// <summary>
        /// Taken from Url on the first page fetch, and empty when Url has no cookies value.
        /// </summary>
        private string _cookie;

        /// <summary>
        /// url is the company's address on the list, http://vip.b2b.hc360.com:6001/{account}.
        /// </summary>
        public Hc360CustomerGatter(string url) : base(url)
        {
            // The record gets the given address and the parsed account before any page is read.
            _hc360Customer = new Hc360Customer { Url = url };
            _account = ParseAccount(url);
            _hc360Customer.Account = _account;
        }

        private static string ParseAccount(string url)
        {
            var pattern = @"http://vip.b2b.hc360.com:6001/(?<account>\w+)";
            Match match = Regex.Match(url, pattern ,RegexOptions.Singleline);

            while (match.Success)
                return match.Groups["account"].Value;

            // An address that does not match makes the constructor throw, so no gatherer is
            // created for it.
            throw new NotSupportedPageFormatException("不支持的页面结构");
        }

        public override string Account { get { return _account; } }

        public override Customer GetCustomer()
        {
            // The three steps run in this order and each downloads its own page; an exception in
            // any of them ends GetCustomer without a record.
            FillCompnayInfo();
            FillShowInfo();
            FillMmtdocsInfo();

            return _hc360Customer;
        }

        private HtmlDocument GetHtmlDocument(string relativeUri)
        {
            if (string.IsNullOrEmpty(_cookie))
            {
                const string pattern = @"cookies=(?<cookie>\w+)";
                // The cookie is the word characters after cookies= in Url, so cookies=ab12&x=1
                // gives ab12.
                Match match = Regex.Match(Url, pattern);
                _cookie = match.Success ? match.Groups["cookie"].Value : string.Empty;
            }

            var httpdown = new ChilkatHttpClientWrapper();
            var result = httpdown.DownloadString(string.Format(@"http://{0}.b2b.hc360.com{1}{2}", _account, relativeUri, _cookie.Length==0 ? string.Empty : string.Format("?cookies={0}", _cookie)));
            var doc = new HtmlDocument();
            doc.LoadHtml(result);
            return doc;
        }

        private void FillCompnayInfo()
        {
            var doc = GetHtmlDocument(@"/shop/company/company.html");

            // ChildNodes holds every child of tbody, whitespace text nodes included, so the fixed
            // indices below count text nodes as well as rows and hold only for the page's exact
            // markup.
            var trNodes = doc.DocumentNode.SelectSingleNode(@"//div[@class='show-contact mt20']/table/tbody").ChildNodes;
            // td[2] is the second cell of the row, the value beside its label. SelectSingleNode
            // gives null when a row has no such cell, and those values become empty strings below.
            var tdNodes = new[]{
                                trNodes[1].SelectSingleNode(@"td[2]"),
                                trNodes[2].SelectSingleNode(@"td[2]"),
                                trNodes[4].SelectSingleNode(@"td[2]"),
                                trNodes[5].SelectSingleNode(@"td[2]"),
                                trNodes[6].SelectSingleNode(@"td[2]"),
                                trNodes[7].SelectSingleNode(@"td[2]"),
                                trNodes[8].SelectSingleNode(@"td[2]"),
                                trNodes[12].SelectSingleNode(@"td[2]"),
                                trNodes[13].SelectSingleNode(@"td[2]"),
                                trNodes[14].SelectSingleNode(@"td[2]"),
                                trNodes[15].SelectSingleNode(@"td[2]"),
                                trNodes[16].SelectSingleNode(@"td[2]"),
                                trNodes[17].SelectSingleNode(@"td[2]"),
                                trNodes[18].SelectSingleNode(@"td[2]"),
                                trNodes[19].SelectSingleNode(@"td[2]"),
                                trNodes[20].SelectSingleNode(@"td[2]"),
                                trNodes[21].SelectSingleNode(@"td[2]"),
                                trNodes[29].SelectSingleNode(@"td[2]"),
                        };

            // The first 14 cells map in order onto the fields of CustomerProperties, from company
            // name to source address.
            _hc360Customer[Hc360Customer.CompanyName2PropertyName] = tdNodes[0]==null ? string.Empty : tdNodes[0].InnerText;
            _hc360Customer[Hc360Customer.CompanyPrest2PropertyName] = tdNodes[1]==null ? string.Empty : tdNodes[1].InnerText;
            // Only the certificate cell is decoded from HTML entities, with its tabs, carriage
            // returns and line feeds removed by the regex.
            _hc360Customer[Hc360Customer.CompanyCertific2PropertyName] = tdNodes[2]==null ? string.Empty : Regex.Replace(HtmlEntity.DeEntitize(tdNodes[2].InnerText), "\t|\r|\n", string.Empty);
            _hc360Customer[Hc360Customer.CompanyArea2PropertyName] = tdNodes[3]==null ? string.Empty : tdNodes[3].InnerText;
            _hc360Customer[Hc360Customer.CompanyAddr2PropertyName] = tdNodes[4]==null ? string.Empty : tdNodes[4].InnerText;
            _hc360Customer[Hc360Customer.CompanyPost2PropertyName] = tdNodes[5]==null ? string.Empty : tdNodes[5].InnerText;
            _hc360Customer[Hc360Customer.CompanyOThers2PropertyName] = tdNodes[6]==null ? string.Empty : tdNodes[6].InnerText.Replace("|\t|\r|\n", string.Empty);
            _hc360Customer[Hc360Customer.ContactSex2PropertyName] = tdNodes[7]==null ? string.Empty : tdNodes[7].InnerText;
            _hc360Customer[Hc360Customer.ContactName2PropertyName] = tdNodes[8]==null ? string.Empty : tdNodes[8].InnerText;
            _hc360Customer[Hc360Customer.ContactJob2PropertyName] = tdNodes[9]==null ? string.Empty : tdNodes[9].InnerText;
            _hc360Customer[Hc360Customer.ContactTel2PropertyName] = tdNodes[10] == null ? string.Empty : tdNodes[10].InnerText;
            _hc360Customer[Hc360Customer.ContactMobile2PropertyName] = tdNodes[11] == null ? string.Empty : tdNodes[11].InnerText;
            _hc360Customer[Hc360Customer.ContactFax2PropertyName] = tdNodes[12] == null ? string.Empty : tdNodes[12].InnerText;
            _hc360Customer[Hc360Customer.WebSrcUrl2PropertyName] = tdNodes[13] == null ? string.Empty : tdNodes[13].InnerText;
        }

        /// <summary>
        /// Reads the about page for a certificate image's alt text, stored in Compzz32, and then
        /// goes through every paragraph's child nodes, matching each by its bracketed label to one
        /// field.
        /// </summary>
        private void FillShowInfo()
        {
            var doc = GetHtmlDocument(@"/shop/aboutus.html");

            //集成QS认证
            int bec = 0;
            var cert_trs = doc.DocumentNode.SelectNodes(@"//ul[@class='tb mt10']/tr");
            // Compzz32 is set only when the list has rows and a dip_intr_img cell holds an image;
            // otherwise the field is left as it was.
            if (cert_trs != null)
            {
                var cert_tds = cert_trs[0].SelectSingleNode(@"//td[@class='dip_intr_img']/img");
                if (cert_tds != null)
                {
                    // The certificate's name is the image's alt attribute.
                    var alt = cert_tds.GetAttributeValue("alt", string.Empty);
                    _hc360Customer[Hc360Customer.Compzz32PropertyName] = alt;
                    bec += 1;
                }
            }
            // Debug.WriteLine is compiled only into debug builds, so these counts appear only
            // there.
            System.Diagnostics.Debug.WriteLine(System.DateTime.Now + "  " + "[0] dip_intr : " + bec);
            bec = 0;
            // Every p element on the page is examined, not just one section, and labels that match
            // no case are ignored.
            var description = doc.DocumentNode.SelectNodes(@"//p");
            if (description != null)
            {
                foreach (var item in description)
                {
                    System.Diagnostics.Debug.WriteLine("131 : | " + item.ToPlainText() + " | ");
                    // The first label uses the full-width 【】 brackets and the others use ASCII [
                    // ]; all of them end in an ASCII colon, which matches the key the switch
                    // builds.
                    const string businessMode = "【经营模式】:";
                    const string foundDate = "[公司成立时间]:";
                    const string registeredCapital = "[注册资本]:";
                    const string mainProducts = "[主要产品/服务]:";
                    const string productRange = "[产品范围]:";
                    var prod = string.Empty;
                    var html = item.ChildNodes;
                    if (html != null)
                    {
                        // Each child node is matched on its own, so a label and its value must
                        // share one node's text.
                        foreach (var itm in item.ChildNodes)
                        {
                            // The text is normalised before matching: &nbsp; becomes a space, it
                            // is trimmed, and the full-width colon after the brand label becomes
                            // ASCII.
                            string temp = itm.ToPlainText().Replace("&nbsp;", " ").Trim().Replace("[品牌名称]：","[品牌名称]:");
                            // The key is the label: the text up to and including the first ':'.
                            // Text without ':' gives an empty key and falls to default.
                            switch (temp.Substring(0, temp.IndexOf(":") + 1))
                            {
                                case businessMode:
                                    // Replace removes every occurrence of the label, not only the
                                    // leading one.
                                    _hc360Customer[Hc360Customer.Compjjmsh32PropertyName] = temp.Replace(businessMode, string.Empty);
                                    break;
                                case foundDate:
                                    // conv drops the value's last character and 年 is appended, so
                                    // a value ending in 年 is stored as it came, and one ending in
                                    // anything else loses its last character.
                                    _hc360Customer[Hc360Customer.CompFounDate32PropertyName] = conv(temp.Replace(foundDate, string.Empty)) + "年";
                                    break;
                                case registeredCapital:
                                    // The value is the text with the label removed: [注册资本]:100万
                                    // gives CompregMon32 the value 100万.
                                    _hc360Customer[Hc360Customer.CompregMon32PropertyName] = temp.Replace(registeredCapital, string.Empty);
                                    break;
                                case mainProducts:
                                    // Main products overwrite the field, while the two cases below
                                    // append to it with a space, so the field ends as the last
                                    // main-products value followed by any range and new-product
                                    // text that comes after it.
                                    _hc360Customer[Hc360Customer.Comppdn32PropertyName] = temp.Replace(mainProducts, string.Empty);
                                    break;
                                case productRange:
                                    // Appends to the products field with a space, after trimming
                                    // any further leading ASCII colons from the range text.
                                    _hc360Customer[Hc360Customer.Comppdn32PropertyName] = _hc360Customer[Hc360Customer.Comppdn32PropertyName] + " " + temp.Replace(productRange, string.Empty).TrimStart(new [] { ':'});
                                    break;
                                case "[新产品]:":
                                    // New products are appended with a space, as the range is, but
                                    // keep any leading colons.
                                    _hc360Customer[Hc360Customer.Comppdn32PropertyName] = _hc360Customer[Hc360Customer.Comppdn32PropertyName] + " " + temp.Replace("[新产品]:", string.Empty);
                                    break;
                                // These labels store nothing, the same as any label without a
                                // case.
                                case "[营业执贴照]:":
                                case "[企业类型]:":
                                    break;
                                default:
                                    break;
                            }
                        }
                        bec += 1;
                    }
                }
                System.Diagnostics.Debug.WriteLine(System.DateTime.Now + "  " + " dip_intr :  clsc : " + bec + " | " + description.Count);
            }            
        }

        /// <summary>
        /// Splits a table row into a label and its value. The key is the th text up to the first
        /// full-width colon, trimmed, with the colon put back; a label without a colon gets one
        /// added, so every key ends in exactly one full-width colon.
        /// </summary>
        private void ParseWebOpenData(HtmlNode trNode, out string key, out string value)
        {
            //<tr>
            //    <th><span><em>经营模式：</em></span></th> 
            //    <td>
            //        <span>生产型</span>
            //        <samp>民营</samp>
            //        <p>国内贸易/进出口</p>
            //    </td>
            //</tr>
            var keyHtmlNode = trNode.SelectSingleNode(@"./th");
            var idx = keyHtmlNode.InnerText.IndexOf('：');
            // For the row shown above, th text 经营模式： gives the key 经营模式：.
            key = keyHtmlNode.InnerText.Substring(0, idx >= 0 ? idx : keyHtmlNode.InnerText.Length).Trim() + "：";

            // A td with class wt2 is read through ToPlainText; otherwise the first td's InnerText
            // is used. Either value is then trimmed and decoded from HTML entities.
            var value0 = trNode.SelectSingleNode(@"./td[@class='wt2']");
            if(value0 != null)
            {
                value = value0.ToPlainText();
            }
            else
            {
                var value1 = trNode.SelectSingleNode(@"./td");
                value = value1.InnerText;
            }

            value = HtmlEntity.DeEntitize(value.Trim());
        }

        /// <summary>
        /// Reads the about page's gstable table row by row and stores each value under a name made
        /// from its label, so these field names come from the page rather than from the constants
        /// in Hc360Customer.
        /// </summary>
        private void FillMmtdocsInfo()
        {
            var doc = GetHtmlDocument("/shop/aboutus.html");

            //公司基本信息 Title : '公司基本信息'
            var body = doc.DocumentNode.SelectSingleNode(@".//table[@class='gstable']/tbody");
            foreach (var item in body.ChildNodes)
            {
                // Rows whose children are all text nodes carry no label and are skipped; this
                // includes the whitespace between rows, which has no children at all.
                if(item.ChildNodes.Count(node => node.Name != "#text") == 0)
                    continue;

                var th = item.SelectSingleNode("./th");
                string key, value;
                // A th with a width attribute marks a label-value row whose value is in the second
                // td; other rows go through ParseWebOpenData.
                if(th.Attributes["width"] != null)
                {
                    key = th.InnerText.Trim();
                    value = HtmlEntity.DeEntitize(item.SelectSingleNode("./td[2]").InnerText.Trim());
                }
                else
                {
                    ParseWebOpenData(item, out key, out value);
                }
                // The key's last character, normally its colon, is replaced by 2, so 经营模式： becomes
                // the field 经营模式2.
                var property = string.Format("{0}2", key.Substring(0, key.Length - 1));
                _hc360Customer[property] = value;
            }
        }

        /// <summary>
        /// Drops the last character of its argument; used only for the founding date.
        /// </summary>
        private static Converter<string,string> conv = val =>
                val.Substring(0, val.Length - 1);
    }
}
