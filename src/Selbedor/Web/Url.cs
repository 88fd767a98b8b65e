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

        /// <summary>
        /// Both arguments are ignored; Name and Href still read as null.
        /// </summary>
        public Url(string name, string href)
        {
        }

        #endregion Constructors

        #region Properties (2)

        public virtual string Href
        {
            get
            {
                // Reads as null even after a value is set.
                return null;
            }
            set
            {
            }
        }

        public string Name
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion Properties

        #region Methods (3)

        // Public Methods (3) 

        public static Url Parse(string text)
        {
            // Returns null for any text.
            return null;
        }

        public static string GetHrefText(string text)
        {
            return null;
        }

        /// <summary>
        /// 获取指定属性的值如input中文本框的值等。
        /// </summary>
        /// <param name="input">input的字符串内容如&lt;input  name="UserName"  value="" /&gt;</param>
        /// <param name="attrName">属性名称如value</param>
        /// <returns>属性的值,如果不存在返回空</returns>
        public static string GetUrlAttribute(string input, string attrName)
        {
            // Returns null whether the attribute is present or not.
            return null;
        }

        #endregion Methods
    }
}
