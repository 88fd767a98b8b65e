using SelbeDor.Web;

namespace X.CommLib.AliBaBa.Spiders
{
    /// <summary>
    /// Page downloads of the spiders, through HttpBrowser.
    /// </summary>
    public class ChilkatHttpClientWrapper
    {
        public string DownloadString(string url)
        {
            return HttpBrowser.GetResponseFromUrl(url);
        }
    }
}
