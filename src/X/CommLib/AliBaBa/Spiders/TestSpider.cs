/*
 * NUnit tests that run against live data. TestLoadCatalogs needs Config/Hc360_Catalogs.xml under
 * the current directory and passes unless loading throws. TestCatalogManager crawls the site with
 * its messages sent to debug output, prints each tree, and requires at least one main category.
 */
namespace X.CommLib.AliBaBa.Spiders
{
    using System.Diagnostics;

    using NUnit.Framework;

    using X.CommLib.AliBaBa.Spiders.Hc360.Hc360Customers;
    using X.CommLib.Threader;

    /// <summary>
    /// 蜘蛛测试
    /// </summary>
    [TestFixture]
    public class TestSpider
    {
        private ICatalogManager CreateCatalogManager()
        {
            return new Hc360.Hc360CatalogManager();
        }

        private ICustomerListGatter CreateCustomerGatter()
        {
            return new Hc360CustomerListGatter();
        }

        public void TestGetCustomer()
        {

        }

        [Test]
        public void TestLoadCatalogs()
        {
            var catalogs = Hc360.Hc360Catalog.LoadDefaultCatalogs();
        }

        [Test]
        public void TestCatalogManager()
        {
            var catalog = this.CreateCatalogManager();
            catalog.LoggingEvent += new LoggingEventHandler(TestSpider_LoggingEvent);
            var cats = catalog.GetCatalogs();
            foreach (var hc360Catalog in cats)
            {
                Debug.WriteLine(hc360Catalog.ToString());
            }
            Assert.AreNotEqual(0, cats.Length);
        }

        private static void TestSpider_LoggingEvent(object sender, LoggingEventArgs eventArgs)
        {
            // When there is an error, its message follows the log message directly with no
            // separator.
            Debug.WriteLine(eventArgs.Message + ((eventArgs.Error == null) ? "" : eventArgs.Error.Message));
        }
    }
}
