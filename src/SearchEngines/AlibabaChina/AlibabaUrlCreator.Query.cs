using System.Text;
using System.Web;

namespace SearchEngines.AlibabaChina
{
    /// <summary>
    /// The site's search addresses: products (offers), companies, and products of a category,
    /// filtered by trust, province, city and industry, count results a page, first page.
    /// </summary>
    partial class AlibabaUrlCreator
    {
        private const string OfferSearch = "http://s.china.alibaba.com/selloffer/offer_search.htm";
        private const string CompanySearch = "http://s.china.alibaba.com/company/company_search.htm";
        private const string CategorySearch = "http://s.china.alibaba.com/selloffer/category_search.htm";

        public static string FirstUrlCreator(string keywords, bool trust, string province, string city, string industry, int count)
        {
            return BuildQuery(OfferSearch, keywords, trust, province, city, industry, count);
        }

        /// <summary>
        /// Province, city and industry are passed as null, so the address leaves them out.
        /// </summary>
        public static string FirstUrlCreator(string keywords, bool trust, int count)
        {
            return BuildQuery(OfferSearch, keywords, trust, null, null, null, count);
        }

        public static string FirstUrlByCompanyCreator(string keywords, bool trust, string province, string city, string industry, int count)
        {
            return BuildQuery(CompanySearch, keywords, trust, province, city, industry, count);
        }

        public static string FirstUrlByCompanyCreator(string keywords, bool trust, int count)
        {
            return BuildQuery(CompanySearch, keywords, trust, null, null, null, count);
        }

        public static string FirstUrlByCatogoryCreator(string keywords, bool trust, string province, string city, string industry, int count)
        {
            return BuildQuery(CategorySearch, keywords, trust, province, city, industry, count);
        }

        public static string FirstUrlByCatogoryCreator(string keywords, bool trust, int count)
        {
            return BuildQuery(CategorySearch, keywords, trust, null, null, null, count);
        }

        /// <summary>
        /// Builds the address of the first result page. Keywords are always present (null becomes
        /// empty), trust only when true, and province, city and industry only when non-empty.
        /// Example: keywords "a b", trust true, count 20 gives
        /// "…?keywords=a+b&amp;trust=1&amp;pageSize=20&amp;beginPage=1".
        /// </summary>
        private static string BuildQuery(string page, string keywords, bool trust, string province, string city, string industry, int count)
        {
            // Keywords are UTF-8 encoded with spaces as '+'; each byte of a non-ASCII character
            // becomes %XX.
            var url = new StringBuilder(page).Append("?keywords=").Append(HttpUtility.UrlEncode(keywords ?? string.Empty, Encoding.UTF8));
            if (trust)
                url.Append("&trust=1");
            Append(url, "province", province);
            Append(url, "city", city);
            Append(url, "industry", industry);
            return url.Append("&pageSize=").Append(count).Append("&beginPage=1").ToString();
        }

        /// <summary>
        /// A null or empty value leaves the parameter out altogether, not as "name=".
        /// </summary>
        private static void Append(StringBuilder url, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                url.Append('&').Append(name).Append('=').Append(HttpUtility.UrlEncode(value, Encoding.UTF8));
        }
    }
}
