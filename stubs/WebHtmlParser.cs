// Stands in for org.ZennoTo.Common.Util, an outside utility library that no registry serves: the one
// member ClubPosteLite calls, handing on to System.Web.
namespace org.ZennoTo.Common.Util
{
    public static class WebHtmlParser
    {
        public static string HtmlEncode(string text)
        {
            return System.Web.HttpUtility.HtmlEncode(text);
        }
    }
}
