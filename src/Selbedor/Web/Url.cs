namespace SelbeDor.Web
{
    public class Url
    {
        #region Fields (2)

        private string _href;
        private string _name;

        #endregion Fields

        #region Constructors (2)

        public Url()
        {
        }

        public Url(string name, string href)
        {
            _name = name;
            _href = href;
        }

        #endregion Constructors

        #region Properties (2)

        public virtual string Href
        {
            get
            {
                return _href;
            }
            set
            {
                _href = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        #endregion Properties

        #region Methods (3)

        // Public Methods (3) 

        /// <summary>
        /// The link of an anchor, e.g. &lt;a href="http://a.cn"&gt;甲&lt;/a&gt; gives 甲 at
        /// http://a.cn; null where the text holds none.
        /// </summary>
        public static Url Parse(string text)
        {
            var m = System.Text.RegularExpressions.Regex.Match(text, @"<a\b([^>]*)>([\s\S]*?)</a\s*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                return null;
            }
            return new Url(HttpElement.GetInnerText(m.Groups[2].Value).Trim(), GetUrlAttribute(m.Groups[1].Value, "href"));
        }

        /// <summary>
        /// The address an anchor links to; empty where it has none.
        /// </summary>
        public static string GetHrefText(string text)
        {
            Url url = Parse(text);
            return url == null ? string.Empty : url.Href;
        }

        /// <summary>
        /// 获取指定属性的值如input中文本框的值等。
        /// </summary>
        /// <param name="input">input的字符串内容如&lt;input  name="UserName"  value="" /&gt;</param>
        /// <param name="attrName">属性名称如value</param>
        /// <returns>属性的值,如果不存在返回空</returns>
        public static string GetUrlAttribute(string input, string attrName)
        {
            HttpElement element = new HttpElement();
            element.InsertAttributeRange(input);
            return element.GetAttribute(attrName);
        }

        #endregion Methods
    }
}
