using System;
using System.Diagnostics;
using System.Net;
using NUnit.Framework;
using X.CommLib.Net.csExWBHelper;
using X.CommLib.Net.IeManagement;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class IeTest
    {
        private const string Unreachable = "http://127.0.0.1:9/";

        [Test]
        public void TheCsExBrowserReportsANavigationErrorAtOnce()
        {
            var control = new CsWebBrowserCtrl(new csExWB.cEXWB());
            CsWebBrowserCtrl.NavigateFinishedEventArgs finished = null;
            control.OnNavigateFinishedEvent += (sender, e) => finished = e;
            var watch = Stopwatch.StartNew();
            control.Navigate(Unreachable);
            Assert.Less(watch.Elapsed.TotalSeconds, 30, "not the 90 s timeout");
            Assert.IsFalse(finished.Success);
            Assert.AreEqual("NavigateError -1 " + Unreachable, finished.Message);
        }

        [Test]
        public void TheIeControlReportsEachNavigationOnce()
        {
            var site = TestSetup.StartStub("b2b_spider_sites.py", "--port 18371 --data \"" + QueryTest.Stubs("b2b_spider_sites.json") + "\"");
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
                Assert.IsNull(completed, "the handler is one-shot");
                control.OnMainDocmentCompleteEvent += (sender, e) => completed = e;
                control.Naviagte("http://cp.hc360.com/missing/");
                Assert.IsInstanceOf<IeNavigationErrorEventArgs>(completed);
                Assert.IsFalse(control.IeIsLive, "no browser window here");
            }
            finally
            {
                WebRequest.DefaultWebProxy = null;
                site.Kill();
            }
        }
    }
}
