/*
 * Shared base for the B2B gatherers; it adds a link extractor to CustomerGatter. ParseUrls
 * collects the values that the section-group helper returns for href under a node, and returns
 * null rather than an empty array when the node is null.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using log4net;
using System.Diagnostics;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    /// <summary>
    /// 海词网客户信息收集器
    /// </summary>
    public abstract partial class B2BCustomerGatterBase : CustomerGatter
    {
        protected B2BCustomerGatterBase(string url, string name) : base(url, name)
        {
        }

        /// <summary>
        /// 海词网客户信息收集器测试
        /// </summary>
        internal static void Test(params string[] urls)
        {
            // Always uses B2BCustomerGatter, whatever the URL.
            foreach (var url in urls)
            {
                var gatter = new B2BCustomerGatter();
                var customer = gatter.GetCustomer(url);
                Trace.WriteLine(customer.ToString());
            }
        }

        /// <summary>
        /// 解析商铺链接
        /// </summary>
        /// <param name="htmlNode"></param>
        /// <returns></returns>
        protected string[] ParseUrls(HtmlNode htmlNode)
        {
            if (htmlNode == null)
            {
                return null;
            }
            var result = new List<string>();

            foreach (var node in htmlNode.GetChildSectionGroupNodes("href"))
            {
                result.Add(node.Value);
            }
            return result.ToArray();
        }
    }
}
