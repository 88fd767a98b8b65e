using System;
using System.Collections.Generic;
using System.Text;
using X.CommLib.Net.Page;
using System.Web;
using System.IO;
using X.CommLib.Net.Date;
using X.CommLib.Calculator;
using X.CommLib.AliBaBa.Spiders;
using X.CommLib.Guard.Exception;

namespace X.CommLib.AliBaBa.AliBaBaCn.CompanySearcher
{
    public partial class AliBaBaCustomerListGatter : CustomerListGatter
    {
        #region 测试代码
        private static void Test2()
        {
            //1、从官网获取键值表：
            //编号	ASCII编码	JS函数	十进制
            //１	　&#x21E7　  	char(8679)	8679
            //２	　&#x21E9　  	char(8681)	8681
            //3	　&#x21E8		char(8680)	8680
            //4	　&#x21E6		char(8678)	8678
            //5	　&#x2191		char(8593)	8593
            //6	　&#x2193		char(8595)	8595
            //7	　&#x2192		char(8594)	8594
            //8	　&#x2190		char(8592)	8592
            string value = "&#x2190;&#x2191;&#x2193;&#x2191;&#x2192;&#x2190;&#x2193;&#x2190;&#x2191;&#x2193;&#x2193;&#x2193;&#x2192;&#x2190;&#x2193;&#x2191;&#x2193;&#x2192;&#x2191;&#x2193;&#x2192;";
            string value2;            

            DecodeValue(value, out value2);
            AliBaBaCustomerListGatter.DecodeValue(string.Empty, out value2);
        }

        //从js中识别出来的
        private static string DecodeValue(string val, out string validVal)
        {
            int value, begin, second;
            StringBuilder builder = new StringBuilder();            

            validVal = val;
            begin = 0;
            // A value from 0 to 59 that depends on when the call runs, so two calls on the same
            // input may differ.
            second = Convert.ToInt32(DateTime.Now.ToString("ss"));

            while (true)
            {
                try
                {
                    // Decoding stops once fewer than 10 characters remain from begin.
                    if ((val.Length - begin) < 10)
                    {
                        return builder.ToString();
                    }

                    value = CharHelper.GetNumFromHEX(val.Substring(begin + 3, 4));

                    builder.Append(GettoCharValue(value, second));

                    begin += 9;
                }
                catch
                {
                    // Any failure, such as text that is not hex, moves one character forward so
                    // the scan can realign onto the next "&#x".
                    begin++;
                }
            }
        }

        private static void Test()
        {
            string webContext, webContext2;

            // Encoding.Default is the system ANSI code page, so the test files must be saved in
            // that encoding.
            using (System.IO.StreamReader reader = new StreamReader(@"d:\mynokia\test.txt", Encoding.Default))
            {
                webContext = reader.ReadToEnd();
            }

            using (System.IO.StreamReader reader = new StreamReader(@"d:\mynokia\test2.txt", Encoding.Default))
            {
                webContext2 = reader.ReadToEnd();
            }

            webContext2 = webContext2.Replace("\r", "");

            webContext2 = webContext2.Replace("\n", "");

            webContext2 = webContext2.Replace("	", "");

            webContext2 = GetDecodeContent(webContext, @"<!--decode json start-->", @"<!--decode json end-->");

            using (StreamWriter writer = new StreamWriter(@"d:\mynokia\test3.txt", false, Encoding.Default))
            {
                writer.Write(webContext2);
            }
        }

        private static void ParseCookies()
        {
        }
        #endregion

        #region 获取下一页Url,当前页Url,总页数,当前页

        protected override string ParseNextPageUrl(string webContent)
        {
            return null;
        }

        /// <summary>
        /// For "&lt;span&gt; 共 12 页&lt;/span&gt;", the slice between " 共 " and "页" is "12 ", which
        /// is trimmed and parsed. A missing or non-numeric slice gives 0.
        /// </summary>
        protected override int ParsePageAmount(string webContent)
        {
            string html = FindStaticPageHelper.FindStaticPageByLabel(webContent,
                @"<span> 共",
                @" 共 ",
                "页</span>");

            if (string.IsNullOrEmpty(html))
            {
                return 0;
            }

            int pageCount;
            if (!int.TryParse(html.Trim(), out pageCount))
            {
                return 0;
            }

            return pageCount;
        }

        protected override int ParseCurrentPage(string webContent)
        {
            return 0;
        }

        #endregion

        #region 搜索客户-子类实现搜索具体内容

        /// <summary>
        /// 用于获取页面内所有客户的信息的Getter信息
        /// </summary>
        protected override ICustomerGatter[] CreateCustomerGatter(string webContent)
        {
            //1、分解页面字符串以获取单个公司数据
            //<div class="to-name">
            //	<h4 class="to-name-common to-name-custom">
            //		<a onclick="window.open(this.href); _tracelog(this, event, 'searchresult');return false;" trace="company_sort" href="http://nfsbag.en.alibaba.com/company_profile.html">
            //			<span class='keyword'>Shenzhen</span> <span class='keyword'>Nan</span> <span class='keyword'>Feng</span> <span class='keyword'>Sheng</span> <span class='keyword'>Fashion</span> <span class='keyword'>Bags</span> Co., Ltd.                </a>
            //	</h4>
            //	<div class="to-certification-div">
            //		<em class="ta-gold-icon">Gold</em>															</div>
            //	<div class="to-certification-div">
            //		<span class="ta-icon alitrust" data-tip="Supplier providing third party inspection service.">AL$TRUST</span>					</div>
            //</div>
            //<span class="to-args" tag="container">
            //		<span class="to-account"> <a onclick="window.open(this.href); _tracelog(this, event, 'searchresult');return false;" t="to-account" trace="account_cnredirect" tag="link" href="/Businessinfo__nFSBag/index.html"><img onclick="window.open(this.href); _tracelog(this, event, 'searchresult');return false;" align="absmiddle" width="13" height="15" border="0" class="img-pointer" alt="Show more contact info" src="http://style.china.alibaba.com/image/common/arr-blue.gif"></a></span>
            //					</span>

            //2、但对于单个公司的分解最好做成独立的类
            //<a onclick="window.open(this.href); _tracelog(this, event, 'searchresult');return false;" trace="company_sort" href="http://nfsbag.en.alibaba.com/company_profile.html">
            //     <span class='keyword'>Shenzhen</span> <span class='keyword'>Nan</span> <span class='keyword'>Feng</span> <span class='keyword'>Sheng</span> <span class='keyword'>Fashion</span> <span class='keyword'>Bags</span> Co., Ltd.                </a>
            //<div class="to-certification-div">
            //		<em class="ta-gold-icon">Gold</em>															</div>
            //	<div class="to-certification-div">
            //		<span class="ta-icon alitrust" data-tip="Supplier providing third party inspection service.">AL$TRUST</span>					</div>
            //</div>
            //<span class="to-args" tag="container">
            //		<span class="to-account"> <a onclick="window.open(this.href); _tracelog(this, event, 'searchresult');return false;" t="to-account" trace="account_cnredirect" tag="link" href="/Businessinfo__nFSBag/index.html"><img onclick="window.open(this.href); _tracelog(this, event, 'searchresult');return false;" align="absmiddle" width="13" height="15" border="0" class="img-pointer" alt="Show more contact info" src="http://style.china.alibaba.com/image/common/arr-blue.gif"></a></span>
            //					</span>

            ICustomerGatter[] gatters = null;

            //1、找到当前页面中所有客户的信息
            string gettersContent = null;

            //2、解析所有客户的字符串,创建客户的解析器
            AliBaBaSiteInfoGatter siteGatter = null;

            int docLen;
            int index, temp;

            docLen = webContent.Length - 100;
            index = 0;
            temp = 0;

            gettersContent = FindStaticPageHelper.FindStaticPageByLabel(webContent,
                @" class=""to-args""", @" tag=""container",
                @" trace=""company_sort");
            // When the block cannot be found, the result is null rather than an empty array.
            if (string.IsNullOrEmpty(gettersContent)) return null;

            List<AliBaBaSiteInfoGatter> gatterList;
            gatterList = new List<AliBaBaSiteInfoGatter>();

            int start, end;
            string ids, url;
            AliBaBaSiteInfoGatter gatter;

            string keyWordParam = @" class='keyword'";
            string urlParam = @"trace=""company_sort"" href=""";
            string keyTag = "&#x{0};";

            index = 0;

            while (true)
            {
                temp = gettersContent.IndexOf(@" tag=""container", index  + 200);
                if (temp == -1 || temp > docLen)
                {
                    break;
                }

                index += 1;
            }

            if (webContent.Length - index < 10)
            {
                return null;
            }

            // Starting at -1 makes the first search begin at position 0. Each later search starts
            // one past the previous match.
            index = -1;
            while (true)
            {
                //<span class="to-account">
                index = gettersContent.IndexOf(@"<span class=""to-account"">", index + 1);
                if (index == -1)
                {
                    break;
                }

                start = gettersContent.IndexOf(keyWordParam, index);
                if (start == -1) continue;

                // The extra character skips the closing '>' of the keyword span, so start lands on
                // its text.
                start += keyWordParam.Length + 1;

                end = gettersContent.IndexOf("</span>", start);
                if (end == -1) continue;

                ids = gettersContent.Substring(start, end - start);

                // Only four-character texts are kept. For example, "1a2b" becomes "&#x1a2b;". Any
                // other length skips the entry.
                if (ids.Length == 4)
                {
                    url = string.Format(keyTag, ids);
                }
                else
                {
                    continue;
                }

                gatter = new AliBaBaSiteInfoGatter(url, url);
                gatterList.Add(gatter);
            }

            //3、从客户的解析器的列表中,创建客户获取器的列表
            if (gatterList.Count > 0)
            {
                gatters = new ICustomerGatter[gatterList.Count];
                gatters = gatterList.ToArray();
            }

            return gatters;
        }
        #endregion
    }
}
