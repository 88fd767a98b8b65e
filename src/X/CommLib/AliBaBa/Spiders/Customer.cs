using System;
using X.CommLib.Miscellaneous;

namespace X.CommLib.AliBaBa.Spiders
{
    /// <summary>
    /// 客户信息
    /// </summary>
    [Serializable]
    public class Customer : ValuesCore
    {
        /// <summary>
        /// What parts a label from its value: "电话：0571-1" gives 电话 and 0571-1.
        /// </summary>
        private static readonly char[] _seps = { '：', ':' };

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 帐号信息
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        /// 网址链接
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 填充客户信息(自动解析忽略值)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void FillCustomerInfo(string key, string value)
        {
            // Both parts are normalised the same way as in ParseCustomerInfo.
            key = FormatKey(key);
            value = FormatValue(value);
            SetProperty(key, value);
        }

        /// <summary>
        /// 填充客户信息(info格式为：key:value)
        /// </summary>
        /// <param name="info"></param>
        public void FillCustomerInfo(string info)
        {
            string key, value;
            if (ParseCustomerInfo(info, out key, out value))
            {
                // Already formatted by ParseCustomerInfo, so it is stored directly.
                this.SetProperty(key, value);
            }
        }

        /// <summary>
        /// 解析客户信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ParseCustomerInfo(string info, out string key, out string value)
        {
            // Splits at the first character from _seps, and later ones stay in the value. A null
            // info throws. With no separator, it returns false and both outputs are null.
            var index = info.IndexOfAny(_seps);
            if (index < 0)
            {
                key = value = null;
                return false;
            }
            key = info.Substring(0, index);
            value = info.Substring(index + 1);

            key = FormatKey(key);
            value = FormatValue(value);
            return true;
        }

        /// <summary>
        /// 格式化Key标识
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string FormatKey(string key)
        {
            // Removes one trailing full-width colon, then one ASCII colon, then enclosing angle
            // brackets: "<电话>：" gives "电话".
            if (key.EndsWith("："))
            {
                key = key.Substring(0, key.Length - 1);
            }
            if (key.EndsWith(":"))
            {
                key = key.Substring(0, key.Length - 1);
            }
            key = key.Trim();
            if (key.StartsWith("<") && key.EndsWith(">"))
            {
                key = key.Substring(0, key.Length - 1).Substring(1).Trim();
            }
            return key.Trim();
        }

        /// <summary>
        /// 格式化值标识
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FormatValue(string value)
        {
            value = value.Trim().RemovalHtmlContent().RemovalN();
            // A value that is exactly 请登录 after trimming and cleaning is stored as empty.
            if (value.Equals("请登录"))
            {
                return "";
            }

            value = value.RemovalMultiSpace();
            return value.Trim();
        }
    }
}
