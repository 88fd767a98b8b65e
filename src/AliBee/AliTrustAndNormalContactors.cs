/*
 * Reads an Alibaba member's contact details from page HTML into properties inherited from
 * AliContactor; InitializeFromHtml is each class's entry point. AliTrustContactor reads
 * <dt>label</dt><dd>value</dd> pairs, tries three places in turn for the name, and reads the
 * member type and trust figures. AliWangPuContactor runs all of that and then looks in the page
 * title for a missing mobile. AliNormalContactor reads <li><span>label</span>value</li> pairs and
 * sets the type to Normal; when the page gives no name, it takes contact_name from the JSON reply
 * of an HTTP contact query. An unmatched pattern yields an empty string or 0, not an error.
 */
using System;
using System.Text.RegularExpressions;


namespace AliBee
{
    #region AliTrustContactor

    internal class AliTrustContactor : AliContactor
    {
        public override void InitializeFromHtml(string htmlText)
        {
            Id = GetContactorId(htmlText);
            GetContactorName(htmlText);
            Telphone = GetContactorDetail(htmlText, "电话：");
            Mobile = GetContactorDetail(htmlText, "移动电话：");
            Fax = GetContactorDetail(htmlText, "传真：");
            // A fax number that IsMobilePhoneNumber accepts fills Mobile only when the page gave
            // no mobile; a listed mobile is never replaced, and Fax keeps its value.
            if (IsMobilePhoneNumber(Fax) && string.IsNullOrEmpty(Mobile))
            {
                Mobile = Fax;
            }
            Address = GetContactorAddress(htmlText);
            PostCode = GetContactorDetail(htmlText, "邮编：");
            Emails = GetContactorDetail(htmlText, "电子邮箱：");
            // The homepage section is taken raw so that its first href can be read; with no link,
            // its cleaned text is used instead.
            Websites = GetWebsiteFromSection(GetContactorDetailSpecial(htmlText, "公司主页："));
            Type = GetTrustType(htmlText);
            AnalyzeTrustNumberAndYear(htmlText);
        }

        private string GetContactorId(string htmlText)
        {
            // The first memberId= on the page wins, and the value stops at the first character
            // that is neither a word character nor a hyphen, e.g. memberId=ab-12&x=1 gives ab-12.
            Match id = Regex.Match(htmlText, "memberId=([\\w\\-]+)");
            return id.Success ? id.Groups[1].Value : string.Empty;
        }

        private string GetContactorAddress(string htmlText)
        {
            return GetContactorDetail(htmlText, "地址：");
        }

        private void GetContactorName(string htmlText)
        {
            // The name stands in the member link, or as plain text before the title, or (newer
            // pages) in its own span; then come the salutation and, in brackets, the position.
            GetContactorNameFromMemberLink(htmlText);
            // Each fallback runs only while Name is still null or empty, so the member link
            // outranks the 联系人 line, which outranks the contact-name span.
            if (string.IsNullOrEmpty(Name))
                GetContactorNameFromContactLine(htmlText);
            if (string.IsNullOrEmpty(Name))
                GetContactorNameFromNameSpan(htmlText);
            // The 联系人 line is read again whichever source gave the name, so salutation and
            // position come from it: X 先生（经理） gives 先生 and 经理; 女士 is tested first when both words
            // appear.
            string line = GetContactorDetail(htmlText, "联系人：");
            Sexual = line.Contains("女士") ? "女士" : line.Contains("先生") ? "先生" : string.Empty;
            // Only full-width brackets match, and the lazy group takes the first bracketed part.
            Match position = Regex.Match(line, "（(.*?)）");
            Position = position.Success ? position.Groups[1].Value : string.Empty;
        }

        private void GetContactorNameFromMemberLink(string htmlText)
        {
            Name = GetContactorNameFromMemberLink_Inner(htmlText);
        }

        private void GetContactorNameFromContactLine(string htmlText)
        {
            Name = GetContactorNameFromContactLine_Inner(htmlText);
        }

        private static string GetContactorNameFromContactLine_Inner(string htmlText)
        {
            string line = GetContactorDetail(htmlText, "联系人：");
            // Every 先生, 女士 and full-width bracketed part is removed before trimming, so X 先生（经理）
            // leaves X.
            return Regex.Replace(line, "(先生|女士|（.*?）)", string.Empty).Trim();
        }

        private static string GetContactorNameFromMemberLink_Inner(string htmlText)
        {
            // The anchor must carry class="membername"; the lazy group stops at the first </a>,
            // and inner markup goes through CleanText.
            Match name = Regex.Match(htmlText, "<a[^>]*class=\"membername\"[^>]*>([\\s\\S]*?)</a>");
            return name.Success ? CleanText(name.Groups[1].Value) : string.Empty;
        }

        private void GetContactorNameFromNameSpan(string htmlText)
        {
            Name = GetContactorNameFromNameSpan_Inner(htmlText);
        }

        private static string GetContactorNameFromNameSpan_Inner(string htmlText)
        {
            Match name = Regex.Match(htmlText, "<span class=\"contact-name\">([\\s\\S]*?)</span>");
            return name.Success ? CleanText(name.Groups[1].Value) : string.Empty;
        }

        private static string GetContactorDetail(string htmlText, string key)
        {
            return CleanText(GetContactorDetailSpecial(htmlText, key));
        }

        private static string GetContactorDetailSpecial(string htmlText, string key)
        {
            // The section of the label: <dt>label</dt><dd>section</dd>.
            Match detail = Regex.Match(htmlText, "<dt>" + Regex.Escape(key) + "</dt>\\s*<dd>([\\s\\S]*?)</dd>");
            // Only the first occurrence of the label counts; Regex.Escape makes the label match
            // literally, and whitespace may sit between </dt> and <dd>.
            return detail.Success ? detail.Groups[1].Value : string.Empty;
        }

        private static string GetWebsiteFromSection(string sec)
        {
            Match href = Regex.Match(sec, "href=\"([^\"]*)\"");
            return href.Success ? href.Groups[1].Value : CleanText(sec);
        }

        private static ClubNumberType GetTrustType(string htmlText)
        {
            // The club box names the member's type: <div class="club" title="VerifiedGold">.
            Match club = Regex.Match(htmlText, "<div class=\"club\" title=\"(\\w+)\"");
            ClubNumberType type;
            // A missing club box, or a title that Enum.TryParse can't turn into a ClubNumberType,
            // gives Silver.
            return club.Success && Enum.TryParse(club.Groups[1].Value, out type) ? type : ClubNumberType.Silver;
        }

        private void AnalyzeTrustNumberAndYear(string htmlText)
        {
            TrustNumber = GetTrustNumberFromHtmlText(htmlText);
            TrustYear = GetTrustYearFromHtmlText(htmlText);
            // A missing index parses as 0, so CheckTrustNumber is false both for a page without an
            // index and for an index of 0.
            CheckTrustNumber = TrustNumber > 0;
        }

        private static int GetTrustNumberFromHtmlText(string htmlText)
        {
            Match number = Regex.Match(htmlText, "诚信指数<em>(\\d+)</em>");
            // Digits past the int range make int.Parse throw OverflowException; no match gives 0.
            return number.Success ? int.Parse(number.Groups[1].Value) : 0;
        }

        private static int GetTrustYearFromHtmlText(string htmlText)
        {
            Match year = Regex.Match(htmlText, "诚信通第<em>(\\d+)</em>年");
            return year.Success ? int.Parse(year.Groups[1].Value) : 0;
        }
    }
    #endregion

    internal class AliWangPuContactor : AliTrustContactor
    {
        public override void InitializeFromHtml(string htmlText)
        {
            // A 旺铺 page is a trust page whose mobile may stand only in its title.
            base.InitializeFromHtml(htmlText);
            // The title is consulted only when the trust layout gave no mobile; Name, already set
            // by the base call, is passed along.
            if (string.IsNullOrEmpty(Mobile))
            {
                Mobile = GetMobilePhoneFromTitle(htmlText, Name);
            }
        }
    }

    #region AliNormalContactor

    internal class AliNormalContactor : AliContactor
    {
        public override void InitializeFromHtml(string htmlText)
        {
            // A free member's page lists its details; the name may come only through the site's
            // contact query (JSON) for the member.
            Id = GetContactorId(htmlText);
            // Here Name is the whole 联系人 value, salutation and brackets included, and Sexual and
            // Position are not set.
            GetContactorName(htmlText);
            Telphone = GetContactorDetail(htmlText, "电话：");
            Mobile = GetContactorDetail(htmlText, "移动电话：");
            Fax = GetContactorDetail(htmlText, "传真：");
            if (IsMobilePhoneNumber(Fax) && string.IsNullOrEmpty(Mobile))
            {
                Mobile = Fax;
            }
            Address = GetContactorDetail(htmlText, "地址：");
            Emails = GetContactorDetail(htmlText, "电子邮箱：");
            Type = ClubNumberType.Normal;
            // The contact query goes out only when the page gave no name.
            if (string.IsNullOrEmpty(Name))
            {
                GetDetailInfoFromAjax(htmlText);
            }
        }

        private string GetContactorId(string htmlText)
        {
            Match id = Regex.Match(htmlText, "memberId=([\\w\\-]+)");
            // Without a memberId= link, the loginId form field supplies the id.
            return id.Success ? id.Groups[1].Value : GetContactLoginId(htmlText);
        }

        private void GetContactorName(string htmlText)
        {
            Name = GetContactorDetail(htmlText, "联系人：");
        }

        private static string GetContactorDetail(string htmlText, string key)
        {
            // <li><span>label</span>value</li>
            Match detail = Regex.Match(htmlText, "<span>" + Regex.Escape(key) + "</span>([\\s\\S]*?)</li>");
            // The label must sit alone in a bare <span>; the value runs to the first </li> and is
            // cleaned.
            return detail.Success ? CleanText(detail.Groups[1].Value) : string.Empty;
        }

        private void GetDetailInfoFromAjax(string htmlText)
        {
            // An empty Id falls back to the loginId field; the request goes out with whatever
            // results, an empty id included.
            string id = string.IsNullOrEmpty(Id) ? GetContactLoginId(htmlText) : Id;
            GetContactorNameFromJson(SelbeDor.Web.HttpBrowser.GetResponseFromUrl(SearchEngines.AlibabaChina.AlibabaUrlCreator.FreeContactorUrlCreator(id)));
        }

        private static string GetContactLoginId(string htmlText)
        {
            Match login = Regex.Match(htmlText, "name=\"loginId\" value=\"([^\"]*)\"");
            return login.Success ? login.Groups[1].Value : string.Empty;
        }

        private void GetContactorNameFromJson(string htmlText)
        {
            Name = GetValueFromJson(htmlText, "contact_name");
        }

        private static string GetValueFromJson(string jsonData, string key)
        {
            // A null reply counts as empty; only a quoted string value matches, with optional
            // whitespace around the colon.
            Match value = Regex.Match(jsonData ?? string.Empty, "\"" + Regex.Escape(key) + "\"\\s*:\\s*\"([^\"]*)\"");
            return value.Success ? Regex.Unescape(value.Groups[1].Value) : string.Empty;
        }
    }

    #endregion
}
