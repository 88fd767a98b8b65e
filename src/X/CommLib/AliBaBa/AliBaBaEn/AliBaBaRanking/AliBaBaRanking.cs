/*
 * Holds one search result entry: seller company, seller domain, product title, product URL and its
 * rank. ToShortString and ToString give labeled one-line text for output, and Account returns the
 * company name.
 */
namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaRanking
{
    public class AliBaBaRanking
    {
        public string Company { get; set; }
        public string Domain { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Not a constructor argument; ParseAliBaBaRanking sets it from the rank value on the page.
        /// </summary>
        public int Ranking { get; set; }

        public string ToShortString()
        {
            return "当前排名:" + Ranking + "卖家:" + Company + " 链接:" + Url;
        }

        public override string ToString()
        {
            return "当前排名:" + Ranking + ";;;卖家:" + Company + ";;;标题:" +
                Title + ";;;链接:" + Url + ";;;域名:" + Domain;
        }

        public string Account
        {
            get
            {
                return Company;
            }
        }

        public AliBaBaRanking(string company, string domain, string title, string url)
        {
            Company = company;
            Domain = domain;
            Title = title;
            Url = url;
        }
    }
}
