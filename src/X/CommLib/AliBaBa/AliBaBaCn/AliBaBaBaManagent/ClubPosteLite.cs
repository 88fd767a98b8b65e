/*
 * Works with the site's club forum: it lists hot threads from the club home page and posts a reply
 * to a thread. Posting is a chain: the thread page is fetched with the stored cookies,
 * PostFormParam lifts the reply form's address and fields out of it, and the encoded form body is
 * posted to that address. The reply page is then scanned with a configured pattern, and the last
 * match becomes a PostNoteResphones. Hot threads come from a regex scan of the home page that
 * pairs each thread link with the link text after it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

namespace X.CommLib.AliBaBa.AliBaBaCn.AliBaBaBaManagent
{
    public class ClubPosteLite
    {
        public string Cookies { get; set; }

        public ClubPosteLite(string cookies)
        {
            Cookies = cookies;
        }

        public ClubPosteLite() : this(null)
        {  }

        public PostNoteResphones PostNote(string id,string note,string subject = null)
        {
            if (id == null)
                throw new ArgumentNullException("Id");

            if (note == null)
                throw new ArgumentNullException("Note");

            // Nulls were rejected above, so this always fetches the thread page and hands its text
            // to CreateParams with the note and subject.
            var posteForm = id == null ? null :
                PostFormParam.CreateParams(HttpRequestHelper.GetResponseString(new Uri(BuildPostUrl(id)),BaeesConfig.Instance.CharSet,Cookies),
                note, subject);

            // The body is the form string built earlier, encoded in the configured charset and
            // posted to the action address taken from the form.
            var noteResp = HttpRequestHelper.GetResponseString(new Uri(posteForm.ActionUrl),
                HttpRequestHelper.EmptyContext, Encoding.GetEncoding(BaeesConfig.Instance.CharSet), true, posteForm.BuildPostDatas(), null);
            
            Console.WriteLine(noteResp);
            
            // InputValue: InsertedPostResult is a pattern template with the thread id as {0}. It
            // must define the groups TId, NoteId, Subject and Note. A group that did not match
            // gives an empty string, not null. The page lists the replies oldest first, so the
            // note just posted is the last match.
            var regex =  new Regex(string.Format(BaeesConfig.Instance.InsertedPostResult, id));
            var m = regex.Match(noteResp);
            for (var next = m.NextMatch(); next.Success; next = next.NextMatch())
                m = next;
            return new PostNoteResphones(m.Groups["TId"].Value, m.Groups["NoteId"].Value,m.Groups["Subject"].Value, m.Groups["Note"].Value);
        }

        public static string BuildPostUrl(string id)
        {
            return string.Format(BaeesConfig.Instance.PostThreadUrl,id);
        }

        /// <summary>
        /// A page without the section markers gives an empty array.
        /// </summary>
        public ClubPost[] GetHotPostes()
        {
            var result = new List<ClubPost>();

            var baesconfig = BaeesConfig.Instance;
            var url = baesconfig.ClubHomeUrl;
            var contexts = HttpRequestHelper.GetResponseString(url, baesconfig.ClubEncoding);

            var hotPostes = ParseHomePageHotPostes(contexts);

            if (hotPostes != null)
                result.AddRange(hotPostes);

            return result.ToArray();
        }

        /// <summary>
        /// Parses only when the start marker appears and the end marker comes after it; if either
        /// is missing, the result is empty.
        /// </summary>
        private static ClubPost[] ParseHomePageHotPostes(string contexts)
        {
            var result = new List<ClubPost>();
            var sectionStartKey = "<br />热门帖子<br />";
            var sectionEndKey = "<br />活跃用户<br />";
            var startIndex = contexts.IndexOf(sectionStartKey);
            var endIndex = contexts.IndexOf(sectionEndKey);

            if (startIndex != -1 && endIndex > startIndex)
            {
                // Each match is either a thread link, which fills group 1 with the clubNoteId
                // digits, or the text of a closing anchor, which fills group 2. The scan runs over
                // the whole page text, not only the part between the markers.
                var linkReg = new Regex(@".mpc.*?notelist.htm\?clubNoteId=(\d*)|>([^\<\>\\/]*?)</a>",
                    RegexOptions.Compiled | RegexOptions.ECMAScript);

                var clubPosts = new List<ClubPost>();
                string link = null;

                foreach (Match m in linkReg.Matches(contexts))
                {
                    // A link match replaces the current link, and each later title match pairs
                    // with it. Two titles after one link give two posts with the same address, and
                    // titles before any link are dropped. For example, a link with clubNoteId=55
                    // followed by ">Sale</a>" yields a post titled "Sale" at that link.
                    if (m.Groups[1].Length != 0)
                        link = "http://mypublicclub.alibaba.com" + m.Groups[0].Value.Trim();
                    if (m.Groups[2].Length != 0 && link != null)
                        clubPosts.Add(new ClubPost(link, m.Groups[2].Value.Trim()));
                }

                result.AddRange(clubPosts);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Runs live requests with a null cookie string and prints the results to the console.
        /// </summary>
        public class Tester
        {
            public void GetHotPoster()
            {
                var posteLite = new ClubPosteLite();
                var posts = posteLite.GetHotPostes();
                posts.ShowStrCollection();
            }

            public void PostNote()
            {
                var postLite = new ClubPosteLite();
                var resp = postLite.PostNote("13419062", "hello world");

                Console.WriteLine(resp.NoteUrl);
                Console.WriteLine(resp.NoteId);
                Console.WriteLine(resp.ThreadId);
                Console.WriteLine(resp.Subject);
                Console.WriteLine(resp.Note);
                Console.WriteLine(resp.CreateTime);
            }
        }

        /// <summary>
        /// Holds one reply ready to send: the form's action address and a body string fixed at
        /// construction, so the time stamp in it is taken when the form is parsed, not when it is
        /// posted.
        /// </summary>
        private class PostFormParam
        {
            public readonly string ActionUrl;
            public readonly string Note;
            public readonly string Subject;

            private readonly string _postString;

            private PostFormParam(string actionUrl, string action, string forumId, string threadId, string threadType,
                string parentId, string tracelog, string submit, string token,
                string subject, string note)
            {
                // Only action, forumId and token come from the form. threadId, threadType,
                // parentId, tracelog and atSubmit are sent as the literals written here. The note
                // is HTML-encoded and followed by the current long time string in square brackets.
                _postString =
                    "action=" + action + "&forumId=" + forumId + "&threadId=0" + "&threadType=0" +
                    "&parentId=0" + "&tracelog=post_answer" + "&atSubmit=post" + "" + "&token=" +
                    token + "&noteSubject=" + subject +
                    org.ZennoTo.Common.Util.WebHtmlParser.HtmlEncode(note) + " [" +
                    org.ZennoTo.Common.Util.WebHtmlParser.HtmlEncode(DateTime.Now.ToLongTimeString()) + "]";

                this.ActionUrl = actionUrl;
                this.Subject = subject;
                this.Note = note;
            }

            /// <summary>
            /// Uses the configured charset when none is given; the string is encoded as it stands,
            /// with no further escaping.
            /// </summary>
            public byte[] BuildPostDatas(Encoding encoding = null)
            {
                if (encoding == null)
                    encoding = Encoding.GetEncoding(BaeesConfig.Instance.CharSet);

                return encoding.GetBytes(_postString);
            }

            /// <summary>
            /// Builds the parameters from the thread page text. A null subject keeps the page's own
            /// noteSubject value, while the default empty string sends an empty subject.
            /// </summary>
            public static PostFormParam CreateParams(string webContexts, string note, string subject = "")
            {
                var exp = new Regex("<a[ \\s]+name=\"post0\"></a>.",
                    RegexOptions.Compiled | RegexOptions.ECMAScript | RegexOptions.IgnoreCase);
                float time;
                // The attribute regexes below match only double quotes, so single quotes are
                // rewritten first.
                webContexts = webContexts.Replace("'", "\"");
                var m = exp.Match(webContexts);

                // When the post0 anchor is found and the text before the first colon parses as a
                // number, every copy of the anchor plus the character after it is cut out. The
                // page is then wrapped in TextContent, and a Time element is appended holding the
                // current hour as a fraction, a colon and the parsed number. For example, 14:30
                // gives "14.500".
                if (m.Success && float.TryParse(webContexts.Split(':')[0], out time))
                {
                    webContexts = webContexts.Replace(m.Value, string.Empty);
                    webContexts = "<TextContent>" + webContexts;
                    webContexts = webContexts + "</TextContent>";
                    var t = (float)(DateTime.Now.Hour + DateTime.Now.Minute / 60f);
                    webContexts = webContexts + "<Time>" + t.ToString("f3") + ":" + time.ToString("f3") + "</Time>";
                    HGCore.show(" 时间校对：" + webContexts);
                }

                // The reply form of the thread page: its address and its fields, named as posted.
                var action = Regex.Match(webContexts, "<form[^>]*action=\"([^\"]+)\"");
                if (!action.Success)
                    return null;
                var inputs = new Dictionary<string, string>();
                foreach (Match input in Regex.Matches(webContexts, "<input[^>]*>"))
                {
                    var value = InputValue.ParseInputValue(input.Value);
                    // The first input with a given name or id wins. Inputs with neither share the
                    // empty key, so only the first of them is kept.
                    if (!inputs.ContainsKey(value.NameOrId))
                        inputs.Add(value.NameOrId, value.Value);
                }
                // A field missing from the page is sent as an empty string.
                Func<string, string> field = name => inputs.ContainsKey(name) ? inputs[name] : string.Empty;
                return new PostFormParam(action.Groups[1].Value, field("action"), field("forumId"), field("threadId"),
                    field("threadType"), field("parentId"), field("tracelog"), field("atSubmit"), field("token"),
                    subject ?? field("noteSubject"), note);
            }

            protected class InputValue
            {
                public string RawValue { get; private set; }
                public string Name { get; private set; }
                public string Id { get; private set; }
                public string Type { get; private set; }
                public string Value { get; private set; }

                private InputValue(string rawValue, string name, string id, string type, string value)
                {
                    RawValue = rawValue;
                    Name = name;
                    Id = id;
                    Type = type;
                    Value = value;
                }

                /// <summary>
                /// Falls back to Id when Name is empty, so an input with id="token" and no name is
                /// keyed as token.
                /// </summary>
                public string NameOrId { get { return (Name == null || Name.Length == 0) ? Id : Name; } }

                /// <summary>
                /// Each attribute regex takes its first match in the tag and needs double quotes. A
                /// missing attribute stays an empty string, never null, and only value may match
                /// empty quoted text.
                /// </summary>
                public static InputValue ParseInputValue(string input)
                {
                    var typeExp = new Regex("type=\"([^\"]+)\"");
                    var nameExp = new Regex("name=\"([^\"]+)\"");
                    var idExp = new Regex("id=\"([^\"]+)\"");
                    var valueExp = new Regex("value=\"([^\"]*)\"");
                    string name = "", id = "", type = "", value = "";
                    var match = typeExp.Match(input);
                    if (match.Success)
                    {
                        type = match.Groups[1].Value;
                    }
                    match = nameExp.Match(input);
                    if (match.Success)
                    {
                        name = match.Groups[1].Value;
                    }
                    match = idExp.Match(input);
                    if (match.Success)
                    {
                        id = match.Groups[1].Value;
                    }
                    match = valueExp.Match(input);
                    if (match.Success)
                    {
                        value = match.Groups[1].Value;
                    }
                    return new InputValue(input, name, id, type, value);
                }
            }
        }

        public class ClubPost
        {
            private Uri _uri;
            private string _title;

            public ClubPost(string url, string title)
                : this(new Uri(url), title)
            { }

            /// <summary>
            /// Rejects a null address. The string constructor parses through new Uri, which throws
            /// on text that is not an absolute address.
            /// </summary>
            public ClubPost(Uri uri, string title)
            {
                if (uri == null)
                    throw new ArgumentNullException("uri");

                Uri = uri;
                Title = title;
            }

            public Uri Uri
            {
                get { return _uri; }
                set { _uri = value; }
            }
            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }
            /// <summary>
            /// Takes the text between the first and second '=' of the query, so "?clubNoteId=55"
            /// gives "55". A query with no '=' makes the index throw.
            /// </summary>
            public string Id { get { return Uri.Query.Split('=')[1]; } }

            public override string ToString()
            {
                return (Title + "  " + Uri.ToString()).Trim();
            }
        }

        public class PostNoteResphones
        {
            public string ThreadId { get; private set; }
            /// <summary>
            /// Formatted on each read, with NoteId as {0} and ThreadId as {1}.
            /// </summary>
            public string NoteUrl { get { return string.Format(BaeesConfig.Instance.GetNote, NoteId, ThreadId); } }
            public string NoteId { get; private set; }
            public string Subject { get; private set; }
            public string Note { get; private set; }

            public readonly DateTime CreateTime;

            public PostNoteResphones(string threadId, string noteId, string subject, string note)
            {
                ThreadId = threadId;
                Note = note;
                Subject = subject;
                NoteId = noteId;
            }
        }
    }
}
