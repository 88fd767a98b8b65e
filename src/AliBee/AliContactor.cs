using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace AliBee
{
    /// <summary>
    /// 联系人
    /// </summary>
    public class AliContactor
    {
        /// <summary>
        /// 账号类型
        /// </summary>
        public ClubNumberType Type { get; set; }

        public string Id  { get;  set; }

        public  string Name { get; set; }

        public  string Sexual { get; set; }

        public  string Position { get; set; }

        public  string Telphone { get; set; }

        public  string Fax { get; set; }

        public  string Mobile { get; set; }

        public  string Address { get; set; }

        public  string Emails { get; set; }

        public  string Websites { get; set; }

        public  string PostCode { get; set; }

        public  string Country { get; set; }

        public  string Province { get; set; }

        public  string City { get; set; }

        public  int TrustNumber { get; set; }

        public  int TrustYear { get; set; }

        public  bool CheckTrustNumber { get; set; }

        /// <summary>
        /// 账号类型导出说明
        /// </summary>
        public string ClubNumberDescription()
        {
            // VerifiedPlus and Verified export the same text, so the export cannot tell them
            // apart; UnKnow, and any value not listed here, gives an empty string.
            switch (Type)
            { 
                case ClubNumberType.VerifiedPlusGold:
                    return "俱乐部+6资质，企业账号";               
                case ClubNumberType.VerifiedPlusSilver:
                    return "俱乐部+3资质，企业账号";
                case ClubNumberType.VerifiedGold:
                    return "俱乐部账号";
                case ClubNumberType.VerifiedPlus:
                    return "俱乐部+资质";                
                case ClubNumberType.Verified:
                    return "俱乐部+资质";
                case ClubNumberType.Crown:
                    return "大众版";
                case ClubNumberType.Enterprise_100:
                    return "金品诚企";
                case ClubNumberType.Gold:
                    return "经典版";
                case ClubNumberType.International:
                    return "国际粉版";
                case ClubNumberType.Silver:
                    return "诚信通";
                default : return string.Empty;
            }       
        }
        /// <summary>
        /// 从网页中初始化(内部趋势报告)
        /// </summary>
        public virtual void InitializeFromHtml(string htmlText)
        {
          
        }
        /// <summary>
        /// Whether the number is a mainland mobile one (11 digits from 1, +86 and separators
        /// aside), so that a fax value may stand in for a missing mobile.
        /// </summary>
        protected virtual bool IsMobilePhoneNumber(string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;
            string digits = Regex.Replace(input, @"[\s\-]", "");
            if (digits.StartsWith("+86"))
                digits = digits.Substring(3);
            return Regex.IsMatch(digits, "^1[0-9]{10}$");
        }

        /// <summary>
        /// A mobile number that the page's title gives beside the contact's name.
        /// </summary>
        protected virtual string GetMobilePhoneFromTitle(string htmlText, string contactName)
        {
            Match title = Regex.Match(htmlText, "<title>([\\s\\S]*?)</title>", RegexOptions.IgnoreCase);
            if (!title.Success || (!string.IsNullOrEmpty(contactName) && !title.Groups[1].Value.Contains(contactName)))
                return null;
            Match mobile = Regex.Match(title.Groups[1].Value, "1[0-9]{10}");
            return mobile.Success ? mobile.Value : null;
        }

        /// <summary>
        /// The text of a piece of a page: no tags, entities decoded, trimmed; "暂无" (none) as empty.
        /// </summary>
        internal static string CleanText(string html)
        {
            string text = HttpUtility.HtmlDecode(Regex.Replace(html ?? string.Empty, "<[^>]*>", string.Empty)).Trim();
            return text == "暂无" ? string.Empty : text;
        }
    }

    /// <summary>
    /// Parses the shared trend report layout shown below. The base InitializeFromHtml does nothing,
    /// so pages are only read through this override.
    /// </summary>
    internal class AliOutsideContactor : AliContactor 
    {
        /// <summary>
        /// 从网页中初始化(共享趋势报告)
        /// html格式如下:
        /// <div style="margin:3px 0;">联系人: <strong></strong></div>
        /// <div style="margin:3px 0;">性&nbsp;&nbsp;别: 男</div>
        /// <div style="margin:3px 0;">职&nbsp;&nbsp;位: 副总经理</div>
        /// <div style="margin:3px 0;">座&nbsp;&nbsp;机:  </div>
        /// <div style="margin:3px 0;">传&nbsp;&nbsp;真:  </div>
        /// <div style="margin:3px 0;">移动电话:  </div>
        /// <div style="margin:3px 0;">地&nbsp;&nbsp;址: </div>
        /// <div style="margin:3px 0;">邮&nbsp;&nbsp;编:  </div>
        /// <div style="margin:3px 0;">E-mail: 暂无<br />
        /// <button class="icbu-default-xs delete_div" onclick="support.send('https://membersite.alibaba.com/chinasourcing/shareLogin.htm','_blank')" style="display: none;"><p class="c icbu-ico icbu-xicon-tbqicon"></p>发送旺旺</button>
        /// </div>
        /// <div style="margin:3px 0;">网址: <br />
        /// <button class="icbu-default-xs delete_div" onclick="support.send('https://membersite.alibaba.com/chinasourcing/shareLogin.htm','_blank')" style="display: none;"><p class="c icbu-ico icbu-xicon-tbqicon"></p>发送旺旺</button>
        /// </div>
        /// <div style="margin:3px 0;">国家/地区: 中国</div>
        /// <div style="margin:3px 0;">省份: 浙江</div>
        /// <div style="margin:3px 0;">城市: ruian</div>
        /// </div>
        /// </summary>
        public override void InitializeFromHtml(string htmlText)
        {
            // Runs only when the page has no strong tag. It runs before the name lookup, because
            // the name is read from the strong element.
            if (!htmlText.Contains("<strong>"))
            {
                GetContactorName(htmlText);
            }
            Name = GetContactorDetail(htmlText,"strong");
            // Keys are matched against the raw HTML, so the two-character labels must keep their
            // &nbsp;&nbsp; padding and colon exactly as the page shows them.
            Sexual =   GetContactorDetail(htmlText,"性&nbsp;&nbsp;别:");
            Position =   GetContactorDetail(htmlText,"职&nbsp;&nbsp;位:");
            Telphone =   GetContactorDetail(htmlText,"座&nbsp;&nbsp;机:");
            Fax =   GetContactorDetail(htmlText,"传&nbsp;&nbsp;真:");
            Mobile =   GetContactorDetail(htmlText,"移动电话:");
            //有些动态内联网页没有mobile号码信息，需要从真传号码信息里获取。
            if (IsMobilePhoneNumber(Fax) &&(string.IsNullOrEmpty(Mobile)))
            {
                // Both Fax and Mobile must be parsed before this point. A non-empty Mobile is
                // never replaced, and with the base check any fax fills an empty Mobile.
                Mobile = Fax;
            }
            Address =   GetContactorDetail(htmlText,"地&nbsp;&nbsp;址:");
            PostCode =   GetContactorDetail(htmlText,"邮&nbsp;&nbsp;编:");
            Emails =   GetContactorDetail(htmlText,"E-mail:");
            Websites =   GetContactorDetail(htmlText,"网址:");
            Country =  GetContactorDetail(htmlText,"国家/地区:");
            Province = GetContactorDetail(htmlText, "省份:");
            City =  GetContactorDetail(htmlText,"城市:");
            Type = ClubNumberType.Outside;

        }

        /// <summary>
        /// 处理联系人姓名解析为空问题
        /// </summary>
        private void GetContactorName(string htmlText)
        {
            // Without a strong element the name stands as plain text on the 联系人 line.
            Name = GetContactorDetail(htmlText, "联系人:");
        }

        /// <summary>
        /// 从指定HTML分析联系人详细信息
        /// </summary>
        private string GetContactorDetail(string htmlText,string key)
        {
            if (key == "strong")
            {
                Match strong = Regex.Match(htmlText, "<strong>([\\s\\S]*?)</strong>");
                return strong.Success ? CleanText(strong.Groups[1].Value) : GetContactorDetail(htmlText, "联系人:");
            }
            // The value runs from the label to the end of its line (its div or a line break).
            int start = htmlText.IndexOf(key, StringComparison.Ordinal);
            if (start < 0)
                return string.Empty;
            start += key.Length;
            int end = htmlText.IndexOf("</div>", start, StringComparison.Ordinal);
            int br = htmlText.IndexOf("<br", start, StringComparison.Ordinal);
            if (br >= 0 && (end < 0 || br < end))
                end = br;
            return CleanText(end < 0 ? htmlText.Substring(start) : htmlText.Substring(start, end - start));
        }
    }
}
