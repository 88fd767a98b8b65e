/*
 * Keyword-search variant of the V2 list gatherer. It builds the search URL for a word and start
 * page, and unescapes slashes in the downloaded text before the inherited parsing runs.
 */
using System;
using X.Unitils;
using System.Diagnostics;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    public partial class B2BSearchCustomerListGatter : B2BV2CustomerListGatter
    {

        /// <summary>
        /// 测试获取客户信息列表
        /// </summary>
        /// <returns>返回指定链接的客户信息列表</returns>
        private static void Test()
        {
            Debug.WriteLine("测试去掉http_new");
            // A live search for a sample word; a null list fails the test.
            var page1 = new B2BSearchCustomerListGatter().GetCustomerList(GetSerachUrl(@"三江口网站设计", 1));
            if (null == page1){
                throw new ArgumentException();
            };
        }

        /// <summary>
        /// 对返回的信息进行预处理
        /// </summary>
        /// <param name="currentUrl"></param>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected override string PreParseWebContent(string currentUrl, string webContent)
        {
            webContent = webContent.Replace(@"\/",@"/");
	    return webContent;
        }

        /// <summary>
        /// 获取指定关键则列表(旧规则)
		/// http://www.b2b.hc360.com/cgi-bin/so/2.1/22080635893.html
        /// </summary>
        /// <param name="word">关键字</param>
        /// <param name="firstPage">首页</param>
        /// <returns>返回指定关键则列表</returns>
        private static string GetSerachUrl(string word,int firstPage)
        {
            // The word is URL-encoded, firstPage is written as a decimal number, and classType is
            // sent empty.
            return "http://www.b2b.hc360.com/cgi-bin/so/2.1/22080635893.html".UseParamVlues(
                "word", word.UrlEncode()
                , "firstPage",firstPage.ToString()
                , "classType", "");
        }
    }
}
