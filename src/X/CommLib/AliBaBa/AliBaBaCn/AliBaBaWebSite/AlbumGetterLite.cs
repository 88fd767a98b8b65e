using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using X.CommLib.Net.Page;

namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaWebSite
{
    /// <summary>
    /// Static helpers for reading a user's shop album page. Album data is wrapped in
    /// AlbumConntInfo.
    /// </summary>
    public static class AlbumGetterLite
    {
        #region 获取指定信任用户的店铺相册信息(未测试,以及做过一次,勿用)

        /// <summary>
        /// Values are set once in the constructor; the private setters keep them read-only from
        /// outside.
        /// </summary>
        public class AlbumConntInfo
        {
            public AlbumConntInfo(string id, string name, uint count)
            {
                Id = id;
                Name = name;
                Count = count;
            }

            public string Id { get; private set; }
            public string Name { get; private set; }
            public uint Count { get; private set; }

            public override string ToString()
            {
                return string.Format("ID:{0}, Name:{1}, Count:{2}", Id, Name, Count);
            }
        }

        /// <summary>
        /// The user's first album, the one the shop shows first; null without albums.
        /// </summary>
        public static AlbumConntInfo GetTrustMyAlbumInfo(string user)
        {
            var albums = GetTrustUserMyAlbumInfos(user);
            return albums == null ? null : albums.FirstOrDefault();
        }

        private static string GetAlbumPageUrl(string user, int page)
        {
            return @"http://" + user + @".china.alibaba.com/album/myalbum.htm?&Aliporf=1&Aliporf=1&spm=null.null.0.0&pageNum=" + page;
        }

        /// <summary>
        /// The albums a page lists: &lt;li class="album" data-albumid="ID"&gt; with the name as the
        /// title of its link and the photo count in its em.
        /// </summary>
        private static AlbumConntInfo[] ParseAlbumConntInfos(string webContent)
        {
            var pattern = @"<li class=""album"" data-albumid=""(?<id>\d+)"">.*?title=""(?<name>[^""]*)"".*?<em[^>]*>(?<count>\d+)</em>";
            return Regex.Matches(webContent, pattern, RegexOptions.Singleline).Cast<Match>()
                .Select(m => new AlbumConntInfo(m.Groups["id"].Value, m.Groups["name"].Value, uint.Parse(m.Groups["count"].Value)))
                .ToArray();
        }

        public static AlbumConntInfo GetTrustUserMyAlbumInfo(string user, string album)
        {
            string temp, alubmId, url, name;

            // The user name becomes the subdomain, so it must be a valid host label.
            url = @"http://" + user + @".china.alibaba.com/album/myalbum.htm?&Aliporf=1&Aliporf=1&spm=null.null.0.0";

            try
            {
                temp = NetPage.Get(url);
                if (string.IsNullOrEmpty(temp)) return null;

                // The album name is matched as a plain substring anywhere in the page. Any
                // exception from the request also ends in null.
                if (temp.IndexOf(album) == -1) return null;
                return ParseAlbumConntInfos(temp).FirstOrDefault(info => info.Name == album);
            }
            catch (Exception EE)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds the albums of pages begin to end, stopping at the first page without any, and
        /// returns how many were added.
        /// </summary>
        private static int GetTrustUserMyAlbumInfos(string user, int begin, int end, List<AlbumConntInfo> albumConntInfos)
        {
            var count = 0;
            for (var page = begin; page <= end; page++)
            {
                var albums = ParseAlbumConntInfos(NetPage.Get(GetAlbumPageUrl(user, page)));
                if (albums.Length == 0) break;
                albumConntInfos.AddRange(albums);
                count += albums.Length;
            }
            return count;
        }

        /// <summary>
        /// Every album of the user's shop, its pages read in turn.
        /// </summary>
        public static AlbumConntInfo[] GetTrustUserMyAlbumInfos(string user)
        {
            var albums = new List<AlbumConntInfo>();
            GetTrustUserMyAlbumInfos(user, 1, int.MaxValue, albums);
            return albums.ToArray();
        }


        internal static void Test()
        {
        }

        #endregion
    }
}
