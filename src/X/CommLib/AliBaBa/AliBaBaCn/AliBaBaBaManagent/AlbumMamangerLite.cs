/*
 * Deletes one album on the site: the album id goes into the configured delete address, the request
 * is sent with the stored cookies, and the reply text decides the result.
 */
namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent
{
    public class AlbumMamangerLite
    {
        public string Cookies { get; private set; }

        public AlbumMamangerLite(string cookies)
        {
            Cookies = cookies;
        }

        /// <summary>
        /// 删除图片相册
        /// </summary>
        public int DeleteAlbms(string albumId)
        {
            var delAlbumUrl = BaeesConfig.Instance.DeleteAlbum;
            // The id fills the {0} slot of the configured DeleteAlbum template.
            delAlbumUrl = string.Format(delAlbumUrl, albumId);
            var contexts = HttpRequestHelper.GetResponseString(delAlbumUrl,
                BaeesConfig.Instance.CharSet, Cookies);
            HGCore.showContexts(contexts);
            // 1 when the site answers that the album is deleted.
            return contexts != null && contexts.Contains("\"success\":true") ? 1 : 0;
        }

        internal void Test()
        {
        }
    }
}
