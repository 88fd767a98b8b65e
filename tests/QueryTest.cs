using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using AliBee.Notices;
using AliBee.WebService;
using NUnit.Framework;
using SearchEngines.AlibabaChina;

namespace AliBee.Tests
{
    /// <summary>
    /// STA is required because the tests create and show WinForms windows and run the message loop.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class QueryTest
    {
        /// <summary>
        /// Walks up from the test binaries' folder to the first ancestor with a "stubs" folder that
        /// holds the file. The file must exist in some ancestor: past the root, Parent is null and
        /// the loop throws.
        /// </summary>
        internal static string Stubs(string file)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", file)))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs", file);
        }

        private static string Run(FormMain form, string keywords)
        {
            return Run(form, wizard => wizard.Keywords.Text = keywords);
        }

        /// <summary>
        /// Next then Finish must run in that order so that wizard.Query is built before the query
        /// starts. The wait blocks until the query thread has ended, so the notice read below holds
        /// the final state.
        /// </summary>
        private static string Run(FormMain form, Action<FormQueryWizard> fill)
        {
            using (var wizard = new FormQueryWizard())
            {
                wizard.Show();
                fill(wizard);
                wizard.OnButtonClick(FormQueryWizard.NextButton);
                wizard.OnButtonClick(FormQueryWizard.FinishButton);
                var thread = form.RunQuery(wizard.Query);
                SendingTest.WaitFor(() => !thread.IsAlive);
            }
            // Pumps queued window messages so the state notice is open and listed before it is
            // looked up.
            Application.DoEvents();
            // Last() takes the newest notice and throws if none opened.
            var notice = Application.OpenForms.OfType<FormQueryStateNotice>().Last();
            string state = notice.State;
            // The notice is closed so the next run finds only its own in OpenForms.
            notice.Close();
            return state;
        }

        [Test]
        public void AKeywordQueryFillsTheStoreWithTheCompaniesAndTheirContacts()
        {
            var site = TestSetup.StartStub("b2b_site.py", "--port 18367 --data \"" + Stubs("b2b_companies.json") + "\"");
            // Every request, including those addressed to the search host, goes to the local
            // server on 18367, which answers from b2b_companies.json.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18367", true);
            // The shared static is saved here and restored in finally, so other tests see the
            // usual value.
            int pageSize = AlibabaChinaSearchEngine.SearchCount;
            AlibabaChinaSearchEngine.SearchCount = 3;
            var form = Program.CreateMainWindow();
            form.Show();
            try
            {
                form.OpenDatabase(Path.Combine(TestSetup.Dir, "query.db"));
                Assert.AreEqual("查询完成：找到 8 家公司，新增 8 家，重复 0 家。", Run(form, "服装"));
                var companies = form.DbConn.GetAllList().ToDictionary(c => c.Id);
                Assert.AreEqual(8, companies.Count);
                var trust = companies["b2b000"];
                Assert.AreEqual("王伟 先生 经理 13900000000 VerifiedGold", string.Join(" ", trust.Contactor, trust.Gender, trust.Position, trust.Mobile, trust.TargetType));
                Assert.AreEqual("13900031676", companies["b2b004"].Mobile, "a 旺铺 page's mobile comes from its title");
                Assert.AreEqual("吴娜", companies["b2b008"].Contactor, "a free member's name comes from the contact query");
                Assert.AreEqual("马涛", companies["b2b012"].Contactor);
                Assert.AreEqual("0571-88000012", companies["b2b012"].Telephone, "the shared report layout");
                Assert.AreEqual(ClubNumberType.Outside, companies["b2b012"].TargetType, "a shared report's member");
                Assert.AreEqual(8, form.CompanyList.Items.Count);

                // The same keyword against the same database: all 8 are counted as duplicates and
                // none are added.
                Assert.AreEqual("查询完成：找到 8 家公司，新增 0 家，重复 8 家。", Run(form, "服装"));
                Assert.AreEqual("没有找到符合条件的公司。", Run(form, "不存在的商品"));

                // A fresh database, so the check below sees only the industry query's companies.
                form.OpenDatabase(Path.Combine(TestSetup.Dir, "industry.db"));
                Assert.AreEqual("查询完成：找到 2 家公司，新增 2 家，重复 0 家。", Run(form, wizard =>
                {
                    wizard.ByIndustry.Checked = true;
                    wizard.Province.Text = "江苏";
                    wizard.IndustryList.SelectedIndex = 1;
                }), "江苏 五金 only");
                // Sorted because the store's order is not part of what is checked.
                Assert.AreEqual("b2b021,b2b029", string.Join(",", form.DbConn.GetAllList().Select(c => c.Id).OrderBy(id => id)));
            }
            finally
            {
                AlibabaChinaSearchEngine.SearchCount = pageSize;
                // Cleared so later tests do not route through a server that is killed next.
                WebRequest.DefaultWebProxy = null;
                form.Close();
                site.Kill();
            }
        }

        [Test]
        public void ContactorsTakeAFaxAsMobileAndAFreeMembersOwnName()
        {
            var outside = new AliOutsideContactor();
            // The mobile field is blank, so the fax number is taken as Mobile. "暂无" gives an empty
            // Emails.
            outside.InitializeFromHtml("<div style=\"margin:3px 0;\">联系人: <strong>赵六</strong></div>\n<div style=\"margin:3px 0;\">性&nbsp;&nbsp;别: 男</div>\n"
                + "<div style=\"margin:3px 0;\">传&nbsp;&nbsp;真: 13911112222</div>\n<div style=\"margin:3px 0;\">移动电话:  </div>\n<div style=\"margin:3px 0;\">E-mail: 暂无<br />\n</div>");
            Assert.AreEqual("赵六 男 13911112222 ", string.Join(" ", outside.Name, outside.Sexual, outside.Mobile, outside.Emails));

            var normal = new AliNormalContactor();
            // Id comes from the hidden loginId input, not from the visible name.
            normal.InitializeFromHtml("<input type=\"hidden\" name=\"loginId\" value=\"lee9\"/>\n<ul><li><span>联系人：</span>李九</li>\n<li><span>电话：</span>021-1234</li></ul>");
            Assert.AreEqual("lee9 李九 021-1234 Normal", string.Join(" ", normal.Id, normal.Name, normal.Telphone, normal.Type));
        }

        [Test]
        public void SearchAddressesFollowTheQuery()
        {
            // CitySelected "" leaves city out of the address. Text is UTF-8 percent-encoded with
            // lowercase hex.
            var query = new AlibabaChinaSearchParams { SearchType = SearchType.KeyWord, KeywordsUrlType = KeywordsUrlType.ProductSearch, Keywords = "女装", TrustassertChecked = true, ProvinceSelected = "浙江", CitySelected = "", IndustryTypeSelected = "服装" };
            Assert.AreEqual("http://s.china.alibaba.com/selloffer/offer_search.htm?keywords=%e5%a5%b3%e8%a3%85&trust=1&province=%e6%b5%99%e6%b1%9f&industry=%e6%9c%8d%e8%a3%85&pageSize=20&beginPage=1&cidType=sourceId", AlibabaUrlCreator.FirstUrlCreator(query));
            query.KeywordsUrlType = KeywordsUrlType.CompanySearch;
            query.TrustassertChecked = false;
            Assert.AreEqual("http://s.china.alibaba.com/company/company_search.htm?keywords=%e5%a5%b3%e8%a3%85&pageSize=20&beginPage=1", AlibabaUrlCreator.FirstUrlByCompanyCreator(query));
            Assert.AreEqual("http://s.china.alibaba.com/selloffer/category_search.htm?keywords=%e5%a5%b3%e8%a3%85&pageSize=20&beginPage=1&cidType=sourceId", AlibabaUrlCreator.FirstUrlByCatogoryCreator(query));
            // With a user-supplied address, Keywords is returned unchanged as the URL.
            query.KeywordsUrlType = KeywordsUrlType.UserCustomizeUrl;
            query.Keywords = "http://my.list/1";
            Assert.AreEqual("http://my.list/1", AlibabaUrlCreator.FirstUrlCreator(query));
            query.SearchType = SearchType.ProvinceAndIndustry;
            // By province and industry, keywords stays as an empty parameter. With
            // TrustassertChecked false there is no trust=1.
            Assert.AreEqual("http://s.china.alibaba.com/company/company_search.htm?keywords=&province=%e6%b5%99%e6%b1%9f&industry=%e6%9c%8d%e8%a3%85&pageSize=20&beginPage=1", AlibabaUrlCreator.FirstUrlByCompanyCreator(query));
        }

        [Test]
        public void DnsExReadsMailHostsWhoisAndDomains()
        {
            string data = Path.Combine(TestSetup.Dir, "domains.json");
            // example-trade.com has preferences 10 and 5.
            File.WriteAllText(data, "{\"mx\":{\"example-trade.com\":[[10,\"mx1.example-trade.com\"],[5,\"mx0.example-trade.com\"]]},\"whois\":{\"example-trade.com\":\"Registrant: 示例贸易\\n\"}}");
            var stub = TestSetup.StartStub("dns_whois.py", "--dns-port 15353 --whois-port 14343 --data \"" + data + "\"");
            try
            {
                // Expected lowest preference first, so mx0 (5) comes before mx1 (10).
                CollectionAssert.AreEqual(new[] { "mx0.example-trade.com", "mx1.example-trade.com" }, DnsEx.GetMxRecords("example-trade.com"));
                // A domain with no records gives an empty result rather than an exception.
                CollectionAssert.IsEmpty(DnsEx.GetMxRecords("none.example"));
                StringAssert.Contains("示例贸易", DnsEx.GetWhoisInfo("example-trade.com"));
            }
            finally
            {
                stub.Kill();
            }
            Assert.AreEqual("example-trade.com", DnsEx.GetDomain("http://www.example-trade.com/about.htm"));
            Assert.AreEqual("b2b.cn", DnsEx.GetDomain("b2b.cn"));
        }
    }
}
