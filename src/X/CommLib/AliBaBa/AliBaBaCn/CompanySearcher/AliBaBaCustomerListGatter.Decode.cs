using System.Text.RegularExpressions;
using X.CommLib.AliBaBa.Spiders;
using X.CommLib.Calculator;
using X.CommLib.Net.Page;

namespace X.CommLib.AliBaBa.AliBaBaCn.CompanySearcher
{
    /// <summary>
    /// The company search list and the arrow characters the site writes its values in.
    /// </summary>
    public partial class AliBaBaCustomerListGatter
    {
        /// <summary>
        /// The arrows and the digits they stand for, as read from the site (see Test2).
        /// </summary>
        private static readonly int[] Arrows = { 8679, 8681, 8680, 8678, 8593, 8595, 8594, 8592 };

        public AliBaBaCustomerListGatter(string url) : base(url)
        {
        }

        /// <summary>
        /// The digit an arrow character stands for ('1' to '8'); any other character is itself.
        /// The second the page was read at does not change the table.
        /// </summary>
        internal static char GettoCharValue(int code, int second)
        {
            var index = System.Array.IndexOf(Arrows, code);
            return index < 0 ? (char)code : (char)('1' + index);
        }

        /// <summary>
        /// The text between the two marks, each arrow written as "&amp;#xXXXX;" read as its digit.
        /// </summary>
        private static string GetDecodeContent(string webContent, string startMark, string endMark)
        {
            var content = FindStaticPageHelper.FindStaticPageByLabel(webContent, startMark, startMark, endMark) ?? string.Empty;
            var second = System.DateTime.Now.Second;
            return Regex.Replace(content, "&#x(?<code>[0-9A-Fa-f]{4});",
                match => GettoCharValue(CharHelper.GetNumFromHEX(match.Groups["code"].Value), second).ToString());
        }
    }

    /// <summary>
    /// A company of the search list, known by the arrow its list entry carries ("&amp;#xXXXX;").
    /// </summary>
    public class AliBaBaSiteInfoGatter : CustomerGatter
    {
        public AliBaBaSiteInfoGatter(string url, string name) : base(url, name)
        {
        }

        /// <summary>
        /// The value the entry's arrow stands for.
        /// </summary>
        public override string Account
        {
            get
            {
                return AliBaBaCustomerListGatter.GettoCharValue(CharHelper.GetNumFromHEX(Url.Substring(3, 4)), System.DateTime.Now.Second).ToString();
            }
        }

        /// <summary>
        /// The entry needs no page of its own.
        /// </summary>
        public override Customer GetCustomer()
        {
            return new Customer { Url = Url, CompanyName = Name, Account = Account };
        }
    }
}
