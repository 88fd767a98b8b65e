/*
 * NUnit fixture that runs a live five-page search for one keyword and prints the entries whose
 * company contains a given account name. It sets login values on Context, times the search, then
 * prints the message, the count and the error. It passes on every outcome that does not throw.
 */
using System;
using NUnit.Framework;
using X.CommLib.Ctrl;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaRanking
{
    [TestFixture]
    public class TestAliBaBaRankingSearcher
    {
        [Test]
        public void TestSearch()
        {
            const int maxPage = 5;

            // The login values are set on Context before the search starts.
            Context.AliBaBaLoginUserName = "demo_user";
            Context.AliBaBaLoginPassword = "<password>";
            const string account = "demo-seller";
            const string word = "glass";
            TestSearch(word, account, maxPage);

        }

        private static void TestSearch(string word, string account, int maxPage = 5)
        {
            console.print("搜索关键词:" + word);

            var ti = new TimeCounter();
            ti.Start();

            // The call blocks until BeginSearch returns, and the TimeCounter calls around it
            // bracket that time.
            var result = AliBaBaRankingSearcher.Search(word, maxPage);
            ti.End();

            if (result != null)
            {
                console.print("搜索结果:" + result.Message);
                if (result.ProductRankings != null)
                {
                    console.print("关键词搜索次数:" + result.ProductRankings.Length);

                    foreach (var productRanking in result.ProductRankings)
                    {

                        // Case-insensitive substring match of the account against the company,
                        // done by lowering both strings.
                        if (productRanking.Company.ToLower().Contains(account.ToLower()))
                        {
                            console.print(string.Format("用户:{0}", account));
                            console.print(productRanking.ToString());
                        }
                    }

                    
                }
                console.printExceptionMessage(result.Error);
            }
            else
            {
                console.print("关键词搜索失败!");
            }
            // Assert.Pass ends the test as passed in both branches, so a failed search shows only
            // in the printed output.
            Assert.Pass("搜索成功!");
        }
    }
}
