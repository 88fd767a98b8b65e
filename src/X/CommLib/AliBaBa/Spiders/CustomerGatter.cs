using System.Text;
using X.Unitils;
using System.Diagnostics;

namespace X.CommLib.AliBaBa.Spiders
{
    /// <summary>
    /// 客户信息东东
    /// </summary>
    public abstract class CustomerGatter : ICustomerGatter
    {
        /// <summary>
        /// 客户信息
        /// </summary>
        string _url = null;

        /// <summary>
        /// 客户名称
        /// </summary>
        string _name = null;

        /// <summary>
        /// 用来测试读取本地客户信息文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        protected Customer TestGetCustomer(string filePath,System.Text.Encoding encoding = null)
        {
            var webContent = IOTools.ReadAllText(filePath, encoding);
            System.Diagnostics.Debug.WriteLine(webContent);
            return this.GetCustomer(webContent);
        }

        /// <summary>
        /// 初始化客户信息东东
        /// </summary>
        /// <param name="url">客户信息链接</param>
        /// <param name="name">客户名称</param>
        protected CustomerGatter(string url,string name = "")
        {
            _url = url;
            _name = name;
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <returns></returns>
        public virtual Customer GetCustomer()
        {
            var webContent
                = this.GetWebContent();
            return this.GetCustomerCore(webContent);
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <returns></returns>
        private Customer GetCustomerCore(string webContent)
        {
            if (this.IsCustomerPage(webContent))
            {
                return this.GetCustomer(webContent);
            }
#if DEBUG
            Debug.WriteLine(webContent);
#endif
            return null;
        }

        /// <summary>
        /// 根据內容判断是否是客户信息页面
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected virtual bool IsCustomerPage(string webContent)
        {
            return true;
        }

        /// <summary>
        /// 客户信息唯一标示
        /// </summary>
        public string Url
        {
            get
            {
                return _url;
            }
            protected set
            {
                _url = value;
            }
        }

        /// <summary>
        /// 用來區別當前客戶同平臺的尚他客戶
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            protected set
            {
                _name = value;
            }
        }

        public abstract string Account
        {
            get;
        }
        
        /// <summary>
        /// 获取指定连接的內容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        protected virtual string GetWebContent(string url, ref string cookies)
        {
            var httpHelper = new HttpHelper();
            return httpHelper.GetHtml(url);
        }

        /// <summary>
        /// 获取信息內容
        /// </summary>
        /// <returns></returns>
        protected virtual string GetWebContent()
        {
            string cookies = default(string);
            var webContent 
                = this.GetWebContent(_url,ref cookies);
            return webContent;
        }

        /// <summary>
        /// 根据獲取的信息內容獲取客戶信息
        /// </summary>
        /// <param name="webContent"></param>
        /// <returns></returns>
        protected virtual Customer GetCustomer(string webContent)
        {
            return null;
        }

        /// <summary>
        /// 将客户信息转換为字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format(@"[url={0},name={1}]", _url, _name);
        }

        /// <summary>
        /// 解析客户信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected bool ParseCustomerInfo(string info, out string key, out string value)
        {
            return Customer.ParseCustomerInfo(info, out key, out value);
        }

        /// <summary>
        /// 格式化Key标识
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected string FormatKey(string key)
        {
            return Customer.FormatKey(key);
        }

        /// <summary>
        /// 格式化值标识
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected string FormatValue(string value)
        {
            return Customer.FormatValue(value);
        }
    }
}
