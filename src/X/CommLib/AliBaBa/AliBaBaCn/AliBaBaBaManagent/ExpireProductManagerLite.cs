/*
 * Fetches page 1 of the seller's 40-row product list for one star rank, keeps the cookies that
 * request hands back, and returns the total page count read from that page.
 */
namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent
{
    public class ExpireProductManagerLite
    {
        private string _cookies;

        public string Cookies { get { return _cookies; } private set { _cookies = value; } }

        public ExpireProductManagerLite(string cookies)
        {
            _cookies = cookies;
        }

        /// <summary>
        /// A page without a totalPageNum value makes ParsePageCountFromPage throw a
        /// FormatException, because uint.Parse then gets an empty string.
        /// </summary>
        public uint ExpireProducts(uint star)
        {
            Http helper = new Http(_cookies);
            string webContext = helper.GetResponseString(string.Format("http://hz-managercn.products.cn.alibaba.com/asks/view/products_list.atm?wx_navtag=products_list&styleTemplate=allList&pageSize=40&viewType=allView&starRank={0}&currentPageNum=1", star));
            _cookies = helper.Cookies;

            return ExpireProducts(webContext, ref _cookies);
        }

        private static uint ExpireProducts(string webContext, ref string cookies)
        {
            return ProductsManagerLite.ParsePageCountFromPage(webContext);
        }
    }
}
