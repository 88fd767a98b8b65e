using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using AliBee.Update;
using mshtml;
using NUnit.Framework;
using X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement;
using X.CommLib.Net.csExWBHelper;
using X.CommLib.Net.IeManagement;

namespace AliBee.Tests
{
    /// <summary>
    /// The COM browser objects need a single-threaded apartment thread.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class IeTest
    {
        /// <summary>
        /// Loopback port 9 (discard), where a connection is normally refused at once.
        /// </summary>
        private const string Unreachable = "http://127.0.0.1:9/";

        [Test]
        public void TheCsExBrowserReportsANavigationErrorAtOnce()
        {
            var control = new CsWebBrowserCtrl(new csExWB.cEXWB());
            CsWebBrowserCtrl.NavigateFinishedEventArgs finished = null;
            control.OnNavigateFinishedEvent += (sender, e) => finished = e;
            var watch = Stopwatch.StartNew();
            control.Navigate(Unreachable);
            // Navigate returns only after the finished event, so `finished` is set by this point.
            Assert.Less(watch.Elapsed.TotalSeconds, 30, "not the 90 s timeout");
            Assert.IsFalse(finished.Success);
            // The message is "NavigateError", the code -1, then the URL.
            Assert.AreEqual("NavigateError -1 " + Unreachable, finished.Message);
        }

        [Test]
        public void TheIeControlReportsEachNavigationOnce()
        {
            var site = TestSetup.StartStub("b2b_spider_sites.py", "--port 18371 --data \"" + QueryTest.Stubs("b2b_spider_sites.json") + "\"");
            // The proxy sends requests for the real host names to the local server. Each test uses
            // its own port.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18371");
            try
            {
                var control = new IeControl(new SHDocVw.InternetExplorer(), "test");
                IeControlEventArgs completed = null;
                control.OnMainDocmentCompleteEvent += (sender, e) => completed = e;
                control.Naviagte("http://cp.hc360.com/");
                Assert.IsInstanceOf<IeDocumentCompletedEventArgs>(completed);
                Assert.AreEqual("http://cp.hc360.com/", control.Url);

                completed = null;
                control.Naviagte("http://cp.hc360.com/missing/");
                // The handler is removed after it fires once, so this second navigation reports
                // nothing until it is added again.
                Assert.IsNull(completed, "the handler is one-shot");
                control.OnMainDocmentCompleteEvent += (sender, e) => completed = e;
                control.Naviagte("http://cp.hc360.com/missing/");
                Assert.IsInstanceOf<IeNavigationErrorEventArgs>(completed);
                // The InternetExplorer object made here has no window.
                Assert.IsFalse(control.IeIsLive, "no browser window here");
            }
            finally
            {
                // Reset even on failure, so later tests don't go through the proxy of a server
                // that has been killed.
                WebRequest.DefaultWebProxy = null;
                site.Kill();
            }
        }

        [Test]
        public void TheEnglishSiteJobsGiveTheLicenceRefusalWithNoLicenceFile()
        {
            // Creating the main window loads the licence file. With no file there, both jobs
            // return the licence refusal.
            Program.CreateMainWindow().Dispose();
            Assert.IsFalse(System.IO.File.Exists(AccessContain.StoreDiskFileName));
            const string refusal = "没有授权,请重新启动程序进行授权激活";
            Assert.AreEqual(refusal, AliBaBaProductGetter.GetProducts(1, 2, "demo_user", "").Message);
            var repost = AliBaBaProductReposter.RepostProduct(5);
            Assert.AreEqual(refusal, repost.Message);
            Assert.IsFalse(repost.Succeed);
        }

        [Test]
        public void WithALicenceAFailedLoadEndsTheRepostAndTheGetterWaitsForItsList()
        {
            var office = TestSetup.StartStub("alibaba_seller_office.py", "--port 18375 --data \"" + QueryTest.Stubs("alibaba_seller_office.json") + "\"");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18375");
            int flashDelay = X.CommLib.Ctrl.Context.FlashDelay;
            // A zero delay keeps the run short. The old value is put back in finally.
            X.CommLib.Ctrl.Context.FlashDelay = 0;
            // Saved before the main window is created, so the start picks it up.
            LicenceTest.SaveLicence(DateTime.Now.AddDays(1));
            Program.CreateMainWindow().Dispose();
            try
            {
                AliBaBaEnumProductEventArgs listed = null;
                var getter = new AliBaBaProductGetter(1, 2, "demo_user", "");
                getter.OnEnumProductsEvent += (sender, e) => listed = e;
                Assert.AreEqual("DefaultIeControl", IeControl.DefaultIeControl.Tag, "the shared control's tag");
                getter.BeginEnumProducts();
                Assert.AreEqual(AliBaBaPost.ProductListUrl, IeControl.DefaultIeControl.Url);
                // BeginEnumProducts returns while the list page has not yet been shown, and no
                // list event has fired.
                Assert.IsNull(listed, "the shared control shows no list yet: the getter waits for it");

                var repost = AliBaBaProductReposter.RepostProduct(5);
                Assert.IsFalse(repost.Succeed);
                StringAssert.StartsWith("加载失败当前页面：", repost.Message, "the load's failure");
            }
            finally
            {
                // The file and the in-memory licence are both cleared, so later tests start
                // unlicensed.
                System.IO.File.Delete(AccessContain.StoreDiskFileName);
                AccessContain.License = new AliBeeLicense();
                X.CommLib.Ctrl.Context.FlashDelay = flashDelay;
                WebRequest.DefaultWebProxy = null;
                office.Kill();
            }
        }

        [Test]
        public void ALoadThatLandsOffThePostingPageEndsTheRepost()
        {
            AliBaBaProductRepostEentArgs repost = null;
            var reposter = new AliBaBaProductReposter(5);
            reposter.OnAliBaBaProductRepostEvent += (sender, e) => repost = e;
            var loaded = new AliBaBaProductLoadEventArgs(IeControl.DefaultIeControl) { Message = "产品发布加载成功(" + AliBaBaPost.PostProductHost + ")！" };
            // Calls the private completion handler by reflection with a hand-built load event
            // whose message names the posting host.
            typeof(AliBaBaProductReposter).GetMethod("OnAliBaBaPostCompleted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reposter, new object[] { IeControl.DefaultIeControl, loaded });
            Assert.IsNotNull(repost, "the repost ends");
            Assert.IsFalse(repost.Succeed);
        }

        [Test]
        public void SigningInEndsWithAFailureWhenTheSignInPageCannotBeRead()
        {
            var site = TestSetup.StartStub("b2b_spider_sites.py", "--port 18372 --data \"" + QueryTest.Stubs("b2b_spider_sites.json") + "\"");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18372");
            try
            {
                var login = AliBaBaLoginer.Login("demo_user", "secret");
                Assert.IsFalse(login.LoginSuccess);
                StringAssert.StartsWith("登录失败,主窗口某文档导航错误:" + AliBaBaEnWebPage.LoginUrl, login.Message);
            }
            finally
            {
                WebRequest.DefaultWebProxy = null;
                site.Kill();
            }
        }

        /// <summary>
        /// Calls a private static method of AliBaBaProductGetter by name. Out parameters come back
        /// in the args array.
        /// </summary>
        private static object Call(string method, params object[] args)
        {
            return typeof(AliBaBaProductGetter).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [Test]
        public void TheProductListParsersReadRowsPageCountAndMembers()
        {
            const string row = "<TR class=\"row\"><TD><INPUT class=\"transparent-input\" type=\"text\" readOnly value=\"1\"></TD>"
                + "<TD><img class=\"pic\" src=\"http://img.example.com/{0}.jpg\"><A class=\"title-link\" href=\"#\">Gloves {0}</A></TD>"
                + "<TD>最新修改 <script>bBegin = new Date(\"2026-12-0{0}/10:00:00\")</script></TD></TR>\n";
            // Rows in order: product 1, the upload-time row, product 2, the 处理 header, product 3.
            // The skipped row still takes an id, so product 2 gets id 3. Product 3 is dropped.
            var table = string.Format(row, 1) + "<TR><TD>更改上传时间 最新修改</TD></TR>\n" + string.Format(row, 2)
                + "<TH class=\"cell-handle tleft\">处理</TH>\n" + string.Format(row, 3);
            var products = ((IEnumerable<AliBaBaProduct>)Call("ParseProducts", table)).ToArray();
            Assert.AreEqual("1 Gloves 1 http://img.example.com/1.jpg 2026-12-01/10:00:00|3 Gloves 2 http://img.example.com/2.jpg 2026-12-02/10:00:00",
                string.Join("|", products.Select(p => p.Id + " " + p.Tilte + " " + p.ImgSrc + " " + p.Update)),
                "the upload-time row is skipped but counted, rows after the 处理 header are cut off");

            // For "第3页/共12页" the method returns 3 and writes 12 into args[1].
            var args = new object[] { "<span>第3页/共12页</span>", 0 };
            Assert.AreEqual(3, Call("GetCurrnetPage", args));
            Assert.AreEqual(12, args[1]);

            var ie = new SHDocVw.InternetExplorer();
            // Document is set by reflection, so the control reads the given HTML.
            typeof(SHDocVw.InternetExplorer).GetProperty("Document").SetValue(ie, new Page(
                "<ul class=\"group-list\" id=\"memberLoginId\"><li><a href=\"javascript:product.commonhandler.filterWord(this);\">demo_user</a></li>"
                + "<li><a href=\"javascript:product.commonhandler.filterWord(this);\">seller02</a></li></ul>"));
            Assert.AreEqual(new[] { "demo_user", "seller02" }, Call("GetUserList", new IeControl(ie)));
        }

        [Test]
        public void TheLoadersClickOnTheCategoryMenuLinkIsFiredAsOnclick()
        {
            var link = new Link();
            var ie = new SHDocVw.InternetExplorer();
            typeof(SHDocVw.InternetExplorer).GetProperty("Document").SetValue(ie, new Page("") { Links = new Elements { link } });
            new IeControl(ie).OnlyExecuteCommand("LINK", "text", AliBaBaPost.lnkShowPostProductMenu, "onclick");
            // The link must get FireEvent("onclick"). A click() call would record "click()"
            // instead.
            Assert.AreEqual(new[] { "onclick" }, link.Fired);
        }

        [Test]
        public void TheLiteProductListReadsThePrincipalsProductsPageByPage()
        {
            var office = TestSetup.StartStub("alibaba_seller_office.py", "--port 18373 --data \"" + QueryTest.Stubs("alibaba_seller_office.json") + "\"");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18373");
            try
            {
                const string session = "cookie2=SELLER_SESSION_7f3a";
                var firstPage = AliBaBaProductLiteGatter.GetProducts(session, 1, 1, "demo_user", "");
                Assert.AreEqual(20, firstPage.Products.Length, firstPage.Message);
                Assert.AreEqual("700 Nitrile Gloves 0 NG-0 Gloves 2026-12-01", string.Join(" ", firstPage.Products[0].Id, firstPage.Products[0].Tilte,
                    firstPage.Products[0].Model, firstPage.Products[0].Group, firstPage.Products[0].Update));
                // With 9 instead of 1 the result spans two pages, 25 products against 20 for one.
                Assert.AreEqual(25, AliBaBaProductLiteGatter.GetProducts(session, 1, 9, "demo_user", "").Products.Length, "two pages");
                Assert.AreEqual(2, AliBaBaProductLiteGatter.GetProducts(session, 1, 9, "demo_user", "Cups").Products.Length);
                // An empty session fails with the browse-failure message.
                StringAssert.StartsWith("产品浏览失败,", AliBaBaProductLiteGatter.GetProducts("", 1, 9, "demo_user", "").Message);
            }
            finally
            {
                WebRequest.DefaultWebProxy = null;
                office.Kill();
            }
        }

        /// <summary>
        /// A page's HTML as the browser's document model gives it.
        /// </summary>
        private class Page : IHTMLDocument2, IHTMLDocument3, IHTMLElement
        {
            private readonly string _html;
            internal IHTMLElementCollection Links;

            public Page(string html)
            {
                _html = html;
            }

            public object Script { get { return null; } }
            public IHTMLWindow2 parentWindow { get { return null; } }
            public IHTMLElement body { get { return this; } }
            public IHTMLElement getElementById(string v) { return null; }
            public IHTMLElementCollection getElementsByName(string v) { return null; }
            public IHTMLElementCollection getElementsByTagName(string v) { return Links; }
            public IHTMLElement documentElement { get { return this; } }
            public object children { get { return null; } }
            public string className { get { return null; } }
            public string outerHTML { get { return _html; } }
            public string innerHTML { get { return _html; } set { } }
            public object getAttribute(string strAttributeName, int lFlags) { return null; }
            public void click() { }
        }

        private class Link : IHTMLElement, IHTMLElement3
        {
            internal readonly List<string> Fired = new List<string>();

            public object children { get { return null; } }
            public string className { get { return null; } }
            public string outerHTML { get { return null; } }
            public string innerHTML { get { return null; } set { } }
            /// <summary>
            /// Answers the "text" attribute with the menu link's text, so the command finds this
            /// link.
            /// </summary>
            public object getAttribute(string strAttributeName, int lFlags) { return strAttributeName == "text" ? AliBaBaPost.lnkShowPostProductMenu : null; }
            public void click() { Fired.Add("click()"); }
            public bool FireEvent(string bstrEventName) { Fired.Add(bstrEventName); return true; }
        }

        private class Elements : List<object>, IHTMLElementCollection
        {
            public int length { get { return Count; } }
            /// <summary>
            /// Only the index is used; the name is ignored.
            /// </summary>
            public object item(object name, object index) { return this[(int)index]; }
        }
    }
}
