using System.Collections.Generic;

namespace AliBee
{
    /// <summary>
    /// 黑名单用户：旺旺号和备注
    /// </summary>
    public class BlackUser
    {
        public string WangWangId { get; set; }

        public string Memo { get; set; }
    }

    public class BlackUserCollection : List<BlackUser>
    {
        public bool IsBlackUser(string id)
        {
            // Exact, case-sensitive comparison; a null id matches only users whose WangWangId is
            // null.
            return Exists(u => u.WangWangId == id);
        }
    }
}
