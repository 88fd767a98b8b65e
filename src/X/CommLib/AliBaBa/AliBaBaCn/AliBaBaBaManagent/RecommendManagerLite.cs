/*
 * Calls the recommendation service's JSON endpoints with the seller's cookies to list offers,
 * recommend them and cancel recommendations. GetProductOffies builds the request, updates _cookies
 * from the response and hands the body to JsonDataParser. JsonDataParser's OfferData and
 * ProductOffer types read the JSON again on each property access. Recommending reposts every offer
 * through ProductPosterLite on threads from ThreadledTaskFactory, while cancelling sends one
 * request per offer in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Diagnostics;
using System.Threading;

namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent
{
    public class RecommendManagerLite
    {
        private string _cookies;

        public RecommendManagerLite(string cookies)
        {
            _cookies = cookies;
        }

        public string Cookies { get { return _cookies; } private set { _cookies = value; } }

        /// <summary>
        /// Builds new Date('&lt;en-US long date and time&gt; HH:MM:SSZ') with the hour, minute and
        /// second written as two-digit hexadecimal, so 14:30:05 becomes 0E:1E:05. It then
        /// URL-encodes the text twice, turning each space into + and then into %2b.
        /// </summary>
        private static string ToJsonDataString(DateTime time)
        {
            return HttpUtility.UrlEncode(HttpUtility.UrlEncode(@"new Date('" + time.ToString("F", new System.Globalization.CultureInfo("en-US")) + @" " + time.Hour.ToString("X2") + ":" + time.Minute.ToString("X2") + ":" + time.Second.ToString("X2") + @"Z"+ "'" + ")"));
        }

        /// <summary>
        /// Returns -2 for an empty response, leaving _cookies as it was, -1 when the result field
        /// is negative, and 0 on success. Both out arrays start empty, so failures hand back empty
        /// arrays. A body that is not JSON makes JObject.Parse throw, and keyWord goes into the URL
        /// unencoded.
        /// </summary>
        private int GetProductOffies(string keyWord, int page, out JsonDataParser.OfferData.ProductOffer[] productOffers, out JsonDataParser.OfferData.ProductOffer[] recommandProductOffers, bool getRecommand = false)
        {
            productOffers = new JsonDataParser.OfferData.ProductOffer[] { };
            recommandProductOffers = new JsonDataParser.OfferData.ProductOffer[] { };

            Http helper = new Http(_cookies);
            string url = @"http://recomm.cn.alibaba.com/recomm/getMyOfferList.json?keyWord=" + keyWord + "&currentPage=" + page + "&_tb_token_=" + "YOUR_TB_TOKEN" + "&getRecom=" + (getRecommand ? "true" : "false") + @"&date=" + ToJsonDataString(DateTime.Now);
            string webContext = helper.GetResponseString(url, "GET");
            if (string.IsNullOrEmpty(webContext))
                return -2;

            _cookies = helper.Cookies;
            JsonDataParser jsonData = new JsonDataParser(webContext);
            if (jsonData.Result < 0)
                return -1;

            productOffers = jsonData.Offer.ProductOffers;
            recommandProductOffers = jsonData.Offer.RecommandProductOffers;

            Trace.WriteLine("GetProductOffies Done");

            return 0;
        }

        public JsonDataParser.OfferData.ProductOffer[] GetRecommandProductOffices()
        {
            JsonDataParser.OfferData.ProductOffer[] _;
            JsonDataParser.OfferData.ProductOffer[] recommandProductOffers;

            // The return code is ignored, so a failed request yields an empty array.
            GetProductOffies(
                keyWord: ""
                , page: 0
                , productOffers: out _
                , recommandProductOffers: out recommandProductOffers
                , getRecommand: true
                );

            return recommandProductOffers;
        }

        public void GetProductOffies(out JsonDataParser.OfferData.ProductOffer[] productOffers, out JsonDataParser.OfferData.ProductOffer[] recommandProductOffers)
        {
            // Page 1 with getRecom=false; the return code is dropped, so on failure both arrays
            // are empty.
            GetProductOffies(
                keyWord: ""
                , page: 1
                , productOffers: out productOffers
                , recommandProductOffers: out recommandProductOffers
                );
        }

        public int RecommandProducts(JsonDataParser.OfferData.ProductOffer[] productOffers)
        {
            // An empty array returns 0 without touching the task factory. Each offer gets its own
            // ProductPosterLite built from _cookies as read when its thread runs, with no handler
            // attached, so individual repost results are not gathered here. The count returned is
            // whatever DoTask reports.
            return productOffers.Length == 0 ? 0 : X.CommLib.Ctrl.ThreadledTaskFactory.DoTask(productOffers.Select(p => new System.Threading.ThreadStart(() => new ProductPosterLite(_cookies).Repost(p.Id.ToString()))));
        }

        /// <summary>
        /// Sends one cancel request per offer, one after another, and ignores each response;
        /// _cookies is not updated, and the method returns 0 in every case.
        /// </summary>
        public int CleanRecommandProducts(JsonDataParser.OfferData.ProductOffer[] productOffers)
        {
            foreach (JsonDataParser.OfferData.ProductOffer productOffer in productOffers)
            {
                Trace.WriteLine(productOffer, "cancle");
                new Http(_cookies).GetResponseString("http://recomm.cn.alibaba.com/recomm/cancelRecommSearch.json?offerId=" + productOffer.Id + "&_tb_token_=" + "YOUR_TB_TOKEN" + "&date=" + ToJsonDataString(DateTime.Now));
            }

            return 0;
        }

        private static void ShowProductOfficesInfo(string title, JsonDataParser.OfferData.ProductOffer[] offers)
        {
            foreach (JsonDataParser.OfferData.ProductOffer productOffer in offers)
                Trace.WriteLine(productOffer, title);
        }

        private static void TestJsonDataString()
        {
            Trace.WriteLine(ToJsonDataString(DateTime.Now));
        }

        #region Nested Types..
        /// <summary>
        /// Parses the body once; each property then reads the stored JObject again.
        /// </summary>
        public class JsonDataParser
        {

            private readonly JObject _jObject;

            public JsonDataParser(string jsonData)
            {
                _jObject = JObject.Parse(jsonData);
            }

            /// <summary>
            /// A missing or non-numeric result value makes the cast throw.
            /// </summary>
            public int Result { get { return (int)_jObject.GetValue("result"); } }
            /// <summary>
            /// Each access builds a new wrapper over the offer token; nothing is cached.
            /// </summary>
            public OfferData Offer { get { return new OfferData(_jObject.GetValue("offer")); } }

            public class OfferData
            {
                private readonly JToken _jToken;

                public OfferData(JToken jToken)
                {
                    _jToken = jToken;
                }

                public int AllCount { get { return (int)_jToken.SelectToken("allCount"); } }
                public int RecommNum { get { return (int)_jToken.SelectToken("recommNUm"); } }
                public int CurrentPage { get { return (int)_jToken.SelectToken("currentPage"); } }
                public int TotalPage { get { return (int)_jToken.SelectToken("totalPage"); } }

                /// <summary>
                /// Every access re-parses and re-sorts the list; a missing list or recomm key makes
                /// ToArray throw on the null token.
                /// </summary>
                public ProductOffer[] ProductOffers { get { return ProductOffer.ParseProductOffers(_jToken.SelectToken("list").ToArray()); } }
                public ProductOffer[] RecommandProductOffers { get { return ProductOffer.ParseProductOffers(_jToken.SelectToken("recomm").ToArray()); } }

                /// <summary>
                /// Two lines: the count of listed offers, then the count of recommended ones.
                /// </summary>
                public override string ToString()
                {
                    string str = string.Empty;
                    str += ProductOffers.Length + "\n";
                    str += RecommandProductOffers.Length + "\n";

                    return str;
                }

                /// <summary>
                /// Values copied out of one list entry; properties can only be set through the
                /// constructors.
                /// </summary>
                public class ProductOffer
                {
                    private readonly JToken _jToken;
                    private int _id;
                    private string _subject;
                    private int _star;
                    private DateTime _approvedTime;
                    private string _img;
                    private bool _recommand;

                    private ProductOffer(JToken jToken)
                    {
                        _jToken = jToken;
                    }

                    public ProductOffer(int id, string subject, int star, DateTime approvedTime, string img, bool recommand)
                    {
                        _id = id;
                        _subject = subject;
                        _star = star;
                        _approvedTime = approvedTime;
                        _img = img;
                        _recommand = recommand;
                    }

                    public int Id { get { return _id; } private set { _id = value; } }
                    public string Subject { get { return _subject; } private set { _subject = value; } }
                    public int Star { get { return _star; } private set { _star = value; } }
                    public DateTime ApprovedTime { get { return _approvedTime; } private set { _approvedTime = value; } }
                    public string Img { get { return _img; } private set { _img = value; } }
                    public bool Recommand { get { return _recommand; } private set { _recommand = value; } }

                    /// <summary>
                    /// Compares y with x, so sorting puts a later ApprovedTime before an earlier
                    /// one.
                    /// </summary>
                    public static int CompareDinosByLength(ProductOffer x, ProductOffer y)
                    {
                        return y.ApprovedTime.CompareTo(x.ApprovedTime);
                    }

                    /// <summary>
                    /// Every entry needs all six keys with usable values; a missing or ill-typed
                    /// one throws and the whole list fails. approvedTime is parsed with the current
                    /// culture, and the result is sorted newest first.
                    /// </summary>
                    public static ProductOffer[] ParseProductOffers(IEnumerable<JToken> jToken)
                    {
                        List<ProductOffer> productOffers = new List<ProductOffer>();
                        foreach (JToken child in jToken)
                        {
                            int id = (int)child.SelectToken("quickMessageOfferId");
                            // Strips the <!--skip_snapshot_analyze--> marker from the subject; a
                            // null subject would throw here.
                            string subject = ((string)child.SelectToken("subject")).Replace("<!--skip_snapshot_analyze-->", "");
                            int star = (int)child.SelectToken("starMarkData.starMark");
                            DateTime approvedTime = DateTime.Parse((string)child.SelectToken("approvedTime"));
                            string img = (string)child.SelectToken("photoCoverUrl");
                            bool recommand = (bool)child.SelectToken("recomm");

                            ProductOffer productOffer = new ProductOffer(id, subject, star, approvedTime, img, recommand);
                            productOffers.Add(productOffer);
                        }

                        productOffers.Sort(CompareDinosByLength);

                        return productOffers.ToArray();
                    }

                    public override string ToString()
                    {
                        return Id + "\t"
                            + Subject + "\t"
                            + Star + "\t"
                            + ApprovedTime.ToString() + "\t"
                            + Img + "\t"
                            + Recommand;
                    }
                }
            }
        }
        #endregion
    }
}
