/*
 * Gathers blog account names from pages of the site. Each public entry point fetches one page,
 * either the configured blog home page or the album page of a given account's blog, and passes its
 * text to one regex scan that pulls the subdomain part of every blog link on it. The scan is lazy
 * and is forced into an array after filtering. Page order is kept and repeats are not removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent
{
    public class BlogVisitorLite
    {
        public string Cookies { get; private set; }

        public BlogVisitorLite(string cookies)
        {
            Cookies = cookies;
        }

        public BlogVisitorLite()
            : this(null)
        { }

        public string[] VisitBlog(string account)
        {
            var baesconfig = BaeesConfig.Instance;
            var blogUsr = new BlogUser(account);
            // The account is wrapped in BlogUser first, which rejects null, and its blog address
            // then fills the {0} slot of ShowBlogAlbum.
            var url = string.Format(BaeesConfig.Instance.ShowBlogAlbum, blogUsr.BlogAddress);
            var contexts = HttpRequestHelper.GetResponseString(url, baesconfig.CharSet);
            // The blog users whose links the visited page shows.
            return CollectBlogUsers(contexts);
        }

        public string[] GetHotBlogUsers()
        {
            var baesconfig = BaeesConfig.Instance;
            var url = baesconfig.BlogHomeUrl;
            var contexts = HttpRequestHelper.GetResponseString(url, baesconfig.BlogEncoding);
            return CollectBlogUsers(contexts);
        }

        private static string[] CollectBlogUsers(string webContexts)
        {
            var regex = new Regex(@"http://(?<AccountGroup>.+?).blog.alibaba.com/", RegexOptions.IgnoreCase);
            var groupKey = "AccountGroup";

            // Drops captures equal to "blog" in any letter case, so that bare word is never
            // returned as an account.
            Func<string, bool> checkFunc = (value) =>
            {
                if (string.Compare("blog", value, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return false;

                return true;
            };

            return CollectBlogUsers(webContexts, regex, groupKey).Where(checkFunc).
                ToArray();
        }

        /// <summary>
        /// Yields the named group of each match in page order; nothing runs until the caller
        /// enumerates, which ToArray above does.
        /// </summary>
        private static IEnumerable<string> CollectBlogUsers(string webContexts, Regex regex,
                                                   string accountGroup)
        {
            foreach (Match m in regex.Matches(webContexts))
                yield return m.Groups[accountGroup].Value;
        }

        public void Test()
        {
        }

        public class BlogUser
        {
            public string Name { get; set; }
            public string Account { get; set; }
            public string BlogAddress { get { return GetBlogAddress(Account); } }

            public BlogUser(string account)
            {
                if (account == null)
                    throw new ArgumentNullException("account");

                Account = account;
            }

            public BlogUser(string name, string account)
                : this(account)
            {
                Name = name;
            }

            /// <summary>
            /// 按帐号获取blog空间的地址
            /// </summary>
            public static string GetBlogAddress(string account)
            {
                return string.Format(BaeesConfig.Instance.BlogUserUrl, account);
            }
        }
    }
}
