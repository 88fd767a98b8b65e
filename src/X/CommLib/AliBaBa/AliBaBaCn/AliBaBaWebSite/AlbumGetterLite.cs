using System;
using System.Collections.Generic;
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

        public static AlbumConntInfo GetTrustMyAlbumInfo(string user)
        {
            return null;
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
            }
            catch (Exception EE)
            {
                return null;
            }

            return null;
        }

        private static int GetTrustUserMyAlbumInfos(string user, int begin, int end, List<AlbumConntInfo> albumConntInfos)
        {
            return 0;
        }

        public static AlbumConntInfo[] GetTrustUserMyAlbumInfos(string user)
        {
            return null;
        }


        internal static void Test()
        {
        }

        #endregion
    }
}
