using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using NUnit.Framework;
using X.CommLib.AliBaBa.AliBaBaCn.CompanySearcher;
using X.CommLib.AliBaBa.AliBaBaEn.AliBaBaRanking;
using X.CommLib.AliBaBa.Spiders;
using X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers;
using X.CommLib.AliBaBa.Spiders.Hc360;
using X.CommLib.AliBaBa.Spiders.Hc360.Hc360Customers;

namespace AliBee.Tests
{
    [TestFixture]
    public class SpiderTest
    {
        private Process _sites;

        /// <summary>
        /// A single stub serves every test in the fixture. The default proxy sends all crawler
        /// requests to it, whatever host the URL names.
        /// </summary>
        [TestFixtureSetUp]
        public void StartSites()
        {
            _sites = TestSetup.StartStub("b2b_spider_sites.py", "--port 18368 --data \"" + QueryTest.Stubs("b2b_spider_sites.json") + "\"");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18368");
        }

        [TestFixtureTearDown]
        public void StopSites()
        {
            // The proxy is cleared before the stub is killed, so later fixtures do not send
            // requests to a dead port.
            WebRequest.DefaultWebProxy = null;
            _sites.Kill();
        }

        /// <summary>
        /// Renders nested titles with children in parentheses, for example "玻璃(玻璃杯,玻璃瓶)".
        /// </summary>
        private static string Tree(IEnumerable<Catalog> catalogs)
        {
            return string.Join(",", catalogs.Select(c => c.Title + (c.SubCatalogs.Length == 0 ? "" : "(" + Tree(c.SubCatalogs) + ")")));
        }

        [Test]
        public void TheCategoryTreeComesBackCrawledAndSavesAndLoads()
        {
            var catalogs = new Hc360CatalogManager().GetCatalogs();
            const string tree = "服装(男装(衬衫,西装),女装),玻璃(玻璃杯,玻璃瓶),五金(工具)";
            Assert.AreEqual(tree, Tree(catalogs));

            var current = Environment.CurrentDirectory;
            // LoadDefaultCatalogs reads Config/Hc360_Catalogs.xml relative to the working
            // directory. The directory is process-wide, so it is restored in finally.
            Environment.CurrentDirectory = TestSetup.Dir;
            try
            {
                Directory.CreateDirectory("Config");
                Catalog.SaveToFile(catalogs, Path.Combine("Config", "Hc360_Catalogs.xml"));
                Assert.AreEqual(tree, Tree(Hc360Catalog.LoadDefaultCatalogs()));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        [Test]
        public void ASupplierListOfTwoPagesYieldsEveryCompanyWithItsDetails()
        {
            var list = new Hc360CustomerListGatter("http://s.hc360.com/supplier/cp1110.html");
            var customers = new List<Customer>();
            var pages = new List<string>();
            while (list.MoveNextPage())
            {
                // CurrnetPage reads 0 before the second page is fetched.
                pages.Add(list.CurrnetPage + "/" + list.PageAmount);
                customers.AddRange(list.CreateCustomerGatter().Select(gatter => gatter.GetCustomer()));
            }
            Assert.AreEqual("0/2,2/2", string.Join(",", pages), "共25个 is two pages of 20; the second is _p_2");
            Assert.AreEqual(25, customers.Count);
            var first = customers[0];
            Assert.AreEqual("杭州王伟服饰有限公司 浙江 杭州 0571-88000000 13900000000 hc000",
                string.Join(" ", first[Hc360Customer.CompanyName2PropertyName], first[Hc360Customer.CompanyArea2PropertyName],
                    first[Hc360Customer.ContactTel2PropertyName], first[Hc360Customer.ContactMobile2PropertyName], first.Account));
            Assert.AreEqual("生产型 50万", first["经营模式2"] + " " + first["注册资本2"]);
            Assert.AreEqual("2005年 QS认证", first[Hc360Customer.CompFounDate32PropertyName] + " " + first[Hc360Customer.Compzz32PropertyName], "the labelled paragraphs and the certificate");
            Assert.AreEqual("hc024", customers[24].Account);
        }

        [Test]
        public void AMemberSearchYieldsThePlainAndCertifiedMembersContacts()
        {
            var url = "http://www.b2b.hc360.com/cgi-bin/so/2.1/22080635893.html?word=" + HttpUtility.UrlEncode("服装") + "&firstPage=1&classType=";
            var list = new B2BSearchCustomerListGatter();
            var page = list.GetCustomerList(url);
            Assert.AreEqual("1/3", page.CurrentPage + "/" + page.PageAmount);
            StringAssert.Contains("firstPage=2", page.NextPageUrl);
            var customers = page.Customers.Select(gatter => gatter.GetCustomer()).ToList();
            Assert.AreEqual(10, customers.Count);
            Assert.IsInstanceOf<B2BCertifiedCustomerGatter>(page.Customers[2]);
            Assert.AreEqual("0571-88000000 王伟 杭州王伟服饰有限公司", customers[0]["电话"] + " " + customers[0]["联系人"] + " " + customers[0].CompanyName);
            Assert.AreEqual("0571-88000002 江苏 苏州", customers[2]["电话"] + " " + customers[2]["地区"], "a certified member's shop");

            Assert.IsTrue(list.MoveNextPage());
            Assert.AreEqual(2, list.CurrnetPage);
            Assert.AreEqual("hc010", list.CreateCustomerGatter()[0].Url.Substring(7, 5));
            Assert.IsTrue(list.MoveNextPage());
            Assert.IsFalse(list.MoveNextPage(), "page 3 is the last");
        }

        [Test]
        public void EachContactPageLayoutIsRead()
        {
            // hc000, hc003 and hc006 are the first, second and third layout.
            foreach (var account in new[] { "hc000", "hc003", "hc006" })
            {
                var customer = (B2BCustomer)new B2BCustomerGatter("http://" + account + ".huicn.hc360.com").GetCustomer();
                var number = int.Parse(account.Substring(2));
                // "0000" pads the account number, so hc003 expects 0571-88000003.
                Assert.AreEqual("0571-8800" + number.ToString("0000"), customer["电话"], account);
                StringAssert.EndsWith("服饰有限公司", customer.CompanyName, account);
                StringAssert.StartsWith("主营衬衫", customer.CompanyDesc, account);
            }
        }

        [Test]
        public void TheCompanySearchListYieldsEachCompanysDecodedValue()
        {
            var list = new AliBaBaCustomerListGatter("http://www.alibaba.com/companies?SearchText=glass");
            Assert.IsTrue(list.MoveNextPage());
            Assert.AreEqual(1, list.PageAmount);
            var values = list.CreateCustomerGatter().Select(gatter => gatter.GetCustomer().Account).ToArray();
            Assert.AreEqual(45, values.Length);
            Assert.AreEqual("1234567812345", string.Concat(values.Take(13)));
        }

        [Test]
        public void ARankingSearchReadsEachPageUpToMaxPage()
        {
            var result = AliBaBaRankingSearcher.Search("glass", 5);
            // The search is allowed up to 5 pages but stops when results run out. Rankings keep
            // counting across pages, so index 50 is ranking 51 on page 2.
            Assert.AreEqual(55, result.ProductRankings.Length, "48 on the first page, 7 on the second");
            CollectionAssert.AreEqual(Enumerable.Range(1, 55), result.ProductRankings.Select(r => r.Ranking));
            var ranking = result.ProductRankings[50];
            Assert.AreEqual("glass cutter hc040.en.alibaba.com http://www.alibaba.com/product-detail/hc040_50.html",
                ranking.Title + " " + ranking.Domain + " " + ranking.Url);
            Assert.AreEqual(48, AliBaBaRankingSearcher.Search("glass", 1).ProductRankings.Length);
        }
    }
}
