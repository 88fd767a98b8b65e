using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using NUnit.Framework;
using X.CommLib.AliBaBa.AliBaBaCn;
using X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent;
using X.CommLib.AliBaBa.AliBaBaCn.AliBaBaWebSite;
using X.CommLib.Net.Page;

namespace AliBee.Tests
{
    [TestFixture]
    public class SellerOfficeTest
    {
        /// <summary>
        /// Every manager below sends this cookie. The server answers from
        /// alibaba_seller_office.json.
        /// </summary>
        private const string Session = "cookie2=SELLER_SESSION_7f3a";
        private Process _office;

        /// <summary>
        /// One server and proxy serve the whole fixture, so state such as reposts, recommendations
        /// and deleted albums carries over between tests.
        /// </summary>
        [TestFixtureSetUp]
        public void StartOffice()
        {
            _office = TestSetup.StartStub("alibaba_seller_office.py", "--port 18370 --data \"" + QueryTest.Stubs("alibaba_seller_office.json") + "\"");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18370");
        }

        [TestFixtureTearDown]
        public void StopOffice()
        {
            WebRequest.DefaultWebProxy = null;
            _office.Kill();
        }

        [Test]
        public void ProductsListByStarWithTheirFieldsAndTheExpiringCountMatches()
        {
            var products = new ProductsManagerLite(Session).GetProductInfos(3);
            Assert.AreEqual("5002 5005 5008 5011", string.Join(" ", products.Select(p => p.Id)));
            var first = products[0];
            Assert.AreEqual("精品衬衫02号 童装 3 http://img.example.cn/p2.jpg 2027-01-03 2026-11-03 ¥ 12.50",
                string.Join(" ", first.Title, first.SubClass, first.Star, first.Img, first.OverDate.ToString("yyyy-MM-dd"), first.PostDate.ToString("yyyy-MM-dd"), first.Price));

            // Sorted because the worker threads can finish in any order.
            var threaded = new ProductsManagerLite(Session).GetProductInfosMultithreading(1, 2, 10);
            Assert.AreEqual("5000 5003 5006 5009 5012", string.Join(" ", threaded.Select(p => p.Id).OrderBy(id => id)));
            Assert.AreEqual(1u, new ExpireProductManagerLite(Session).ExpireProducts(3), "4 products are one page of 40");
        }

        [Test]
        public void AProductRepostsAndASecondQuickRepostReportsTheThrottle()
        {
            var poster = new ProductPosterLite(Session);
            var events = 0;
            poster.OnPostReporEvent += (sender, e) => events++;
            var first = poster.Repost("5004");
            Assert.IsTrue(first.Success, first.Message);
            // The same product reposted at once hits the throttle.
            var second = poster.Repost("5004");
            Assert.IsFalse(second.Success);
            StringAssert.Contains("操作过于频繁", second.Message);
            Assert.AreEqual(3, events, "the throttle is reported before the desktop fallback and again after it");
        }

        [Test]
        public void WithoutTheSessionCookieTheRequestsFailAsTheCodeReports()
        {
            StringAssert.Contains("失败", new ProductPosterLite("").Repost("5007").Message);
            // Without the session, the poster reports failure in its message. The list parse
            // throws instead.
            Assert.Throws<FormatException>(() => new ProductsManagerLite("").GetProductInfos(1));
        }

        [Test]
        public void PromotionsListRecommendAndClean()
        {
            var manager = new RecommendManagerLite(Session);
            RecommendManagerLite.JsonDataParser.OfferData.ProductOffer[] offers, recommended;
            manager.GetProductOffies(out offers, out recommended);
            Assert.AreEqual(14, offers.Length);
            Assert.AreEqual("5013 精品衬衫13号 2 2026-11-14", string.Join(" ", offers[0].Id, offers[0].Subject, offers[0].Star, offers[0].ApprovedTime.ToString("yyyy-MM-dd")), "newest first");

            // Returns how many offers were recommended.
            Assert.AreEqual(2, manager.RecommandProducts(offers.Where(o => o.Id == 5010 || o.Id == 5011).ToArray()));
            CollectionAssert.IsSubsetOf(new[] { 5010, 5011 }, manager.GetRecommandProductOffices().Select(o => o.Id));
            manager.CleanRecommandProducts(manager.GetRecommandProductOffices());
            Assert.AreEqual(0, manager.GetRecommandProductOffices().Length);
        }

        [Test]
        public void AnAlbumIsDeletedAndTheShopsAlbumsAndOffersRead()
        {
            Assert.AreEqual(1, new AlbumMamangerLite(Session).DeleteAlbms("305"));
            // Deleting again finds nothing, which shows the first call changed server state.
            Assert.AreEqual(0, new AlbumMamangerLite(Session).DeleteAlbms("305"), "it is gone");
            var albums = AlbumGetterLite.GetTrustUserMyAlbumInfos("sampleshop");
            Assert.AreEqual("新品相册 工厂实拍 衬衫系列 证书", string.Join(" ", albums.Select(a => a.Name)));
            Assert.AreEqual("302 8", AlbumGetterLite.GetTrustUserMyAlbumInfo("sampleshop", "工厂实拍").Id + " " + albums[1].Count);

            var page = NetPage.Get(ProductGetterLite.GetProductPageUrl("sampleshop", 1));
            var offers = ProductGetterLite.ParseProducts(page);
            Assert.AreEqual(4, offers.Length);
            Assert.AreEqual("1256149800 婚礼假花束 0 号 ￥8.0 True", string.Join(" ", offers[0].Id, offers[0].Title, offers[0].Price, offers[0].IsAlipay));
            int pages, count;
            ProductGetterLite.ParseProductPageCount(page, out pages, out count);
            Assert.AreEqual(2, pages);
            ProductGetterLite.ParseProductPageCount("<span class=\"page-count-items\">共 <span class=\"ng-binding\">43</span> 条</span><span class=\"page-count-pages\" style=\"display:none;\">第 1/ 11 页</span>", out pages, out count);
            Assert.AreEqual("11 43", pages + " " + count, "the count of items stands before the hidden page count");
        }

        [Test]
        public void AClubPostIsPostedAndHotPostsAndBlogUsersListed()
        {
            var club = new ClubPosteLite(Session);
            Assert.AreEqual("外贸经验交流 13419062,春季新品推荐 13419070", string.Join(",", club.GetHotPostes().Select(p => p.Title + " " + p.Id)));
            var note = club.PostNote("13419062", "hello world", "报价");
            Assert.AreEqual("13419062 1000", note.ThreadId + " " + note.NoteId);
            StringAssert.StartsWith("报价hello world [", note.Subject);
            StringAssert.Contains("noteId=1000&threadId=13419062", note.NoteUrl);
            var second = club.PostNote("13419062", "second", "回复");
            // The id must be the note just posted (1001), not the thread's first note (1000).
            Assert.AreEqual("13419062 1001", second.ThreadId + " " + second.NoteId, "the note just posted, not the thread's first");

            var blog = new BlogVisitorLite(Session);
            Assert.AreEqual("shirtmaker flowerhouse toolsmith", string.Join(" ", blog.GetHotBlogUsers()));
            Assert.AreEqual("flowerhouse glassworks", string.Join(" ", blog.VisitBlog("shirtmaker")));
        }

        [Test]
        public void TheSsoCookiesComeBackFromTheHeaders()
        {
            var headers = new AliBaBaHelper().GetCnaCookies(Session);
            StringAssert.Contains("Set-Cookie: cna=Xr7Q2c-aliintl-sso-1", headers);
            StringAssert.Contains("sso_count=1", headers);
            // A new helper still sees 2, so the counter lives on the server side across calls.
            StringAssert.Contains("sso_count=2", new AliBaBaHelper().GetCnaCookies(Session), "the counter counts");
        }
    }
}
