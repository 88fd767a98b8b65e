/*
 * Sends one SMS through an HTTP platform. The caller first passes a number and text to
 * SetSendData, which checks them and keeps them in fields. SendSmsOpration then builds a GET query
 * from those fields and the account settings, downloads the reply and stores it. Success and
 * GetResultMsg only read that stored reply. Every call overwrites the shared fields, so one
 * instance handles one message at a time. SendSmsOpration should only follow a SetSendData call
 * that returned true.
 */
using System.Web;
namespace AliBee.SmsSender
{
    /// <summary>
    /// 10690580短信平台，天观时代，可以群发，发送汉字必须是UTF-8格式。
    /// </summary>
    internal class DaZhangGuiSender : ISmsSenderFactory
    {
        /// <summary>
        /// 短信平台URI
        /// </summary>
        private string smsURI;
        /// <summary>
        /// 短信平台用户编号
        /// </summary>
        private string smsUserNumber;
        /// <summary>
        /// 短信平台密钥
        /// </summary>
        private string smsPassword;
        private bool IsSMSServer;
        private string smsMethod;
        private string _mobileNum;
        private string _content;
        private string _resultMsg;
        private bool _result;
        private string _contentErrorMsg;

        /// <summary>
        /// 短信最多字数
        /// </summary>
        private const int MaxContentLength = 500;
        /// <summary>
        /// 短信接受方手机号码
        /// </summary>
        private string MobileNum
        {
            get { return _mobileNum; }
            set { _mobileNum = value; }
        }
        /// <summary>
        /// 短信内容
        /// </summary>
        private string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// 短信发送结果状态代码及字符串
        /// </summary>
        private string ResultMsg
        {
            get { return _resultMsg; }
            set { _resultMsg = value; }
        }
        /// <summary>
        /// 短信发送是否成功
        /// </summary>
        private bool Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// 短信内容错误提示
        /// </summary>
        private string ContentErrorMsg
        {
            get { return _contentErrorMsg; }
            set { _contentErrorMsg = value; }
        }
        /// <summary>
        /// 检查短信内容是否可发
        /// 调用这个方法后被验证没问题的短信内容会添加到私有变量中
        /// 再次验证会创建新的返回实体
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool CheckContent(string content)
        {
            // Null, empty or whitespace-only text fails here, before Length is read, so a null
            // content does not throw.
            if (string.IsNullOrWhiteSpace(content))
            {
                this.ContentErrorMsg = "短信内容为空";
                return false;
            }
            // Length counts UTF-16 characters, not bytes: 500 Chinese characters pass and 501
            // fail, even though their UTF-8 form is about three times longer.
            if (content.Length > MaxContentLength)
            {
                this.ContentErrorMsg = string.Format("短信内容超过{0}字", MaxContentLength);
                return false;
            }
            this.ContentErrorMsg = "";
            // Content changes only on success, so a failed check leaves the earlier valid text in
            // place.
            this.Content = content;
            return true;
        }

        /// <summary>
        /// 短信内容错误验证信息
        /// </summary>
        /// <returns></returns>
        public string ContentErrorMessage()
        {
            return this.ContentErrorMsg;
        }

        /// <summary>
        /// 添加收件人，需要发给谁和发什么内容。需要被检查。
        /// </summary>
        /// <param name="mobileNum"></param>
        /// <param name="content"></param>
        /// <returns>短信内容可检查，</returns>
        public bool SetSendData(string mobileNum, string content)
        {
            // A missing number fails before the text is checked. The reason goes into
            // ContentErrorMsg, and MobileNum keeps its earlier value.
            if (string.IsNullOrWhiteSpace(mobileNum))
            {
                this.ContentErrorMsg = "没有手机号码";
                return false;
            }
            this.MobileNum = mobileNum.Trim();
            return CheckContent(content);
        }

        /// <summary>
        /// 发送到短信平台的系列操作
        /// </summary>
        public void SendSmsOpration()
        {
            try
            {
                // The client decodes the platform's reply body as UTF-8.
                using (var client = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
                {
                    // The reply is trimmed so that trailing whitespace or a newline does not stop
                    // it matching the exact code strings.
                    this.ResultMsg = client.DownloadString(UrlCreator()).Trim();
                }
                this.Result = IsSuccessed(this.ResultMsg);
            }
            catch (System.Net.WebException e)
            {
                // On a WebException, the exception message is stored in place of a reply code.
                // GetResultMsg then shows that message followed by the default "提交失败".
                this.ResultMsg = e.Message;
                this.Result = false;
            }
        }

        /// <summary>
        /// 判断短信是否提交给SMS服务器成功
        /// </summary>
        /// <returns>成功为true，失败为false</returns>
        public bool Success()
        {
            return this.Result;
        }
        /// <summary>
        /// 短信是否成功提交给了服务器，最终发送根据状态单独判断。
        /// </summary>
        /// <param name="resultMsg">发送短信之后的回复</param>
        /// <returns>true-提交成功，flase提交失败</returns>
        private bool IsSuccessed(string resultMsg)
        {
            // Only an exact "0" counts as submitted. Every other reply, including the known
            // negative codes, means failure.
            return resultMsg == "0";
        }
        /// <summary>
        /// 返回解析后的提交信息状态
        /// </summary>
        /// <returns>提交状态代码和提交状态描述</returns>
        public string GetResultMsg()
        {
            // For example, a reply of "-2" gives "-2:余额不足", and an unknown reply "x" gives
            // "x:提交失败".
            return string.Format("{0}:{1}", this.ResultMsg, Message(this.ResultMsg));
        }
        /// <summary>
        /// 解析短信平台返回内容，转成中文。
        /// </summary>
        /// <param name="resultMsg">短信平台返回的代码</param>
        /// <returns>成功发送后，根据返回状态代码，显示的中文信息。</returns>
        private string Message(string resultMsg)
        {
            switch (resultMsg)
            {
                case "0": return "提交成功";
                case "-1": return "帐号或密码错误";
                case "-2": return "余额不足";
                case "-3": return "手机号码错误";
                case "-4": return "短信内容为空或含有非法字符";
                case "-5": return "短信内容过长";
                default: return "提交失败";
            }
        }
        /// <summary>
        /// 创建短信请求URI
        /// </summary>
        /// <returns></returns>
        private string UrlCreator()
        {
            // Parameters are joined in the fixed order method, username, password, mobile,
            // content. Each value is URL-encoded by ParamterAdd, but smsURI itself is used as it
            // stands.
            return this.smsURI + "?" + ParamterAdd("method", this.smsMethod) + "&" + ParamterAdd("username", this.smsUserNumber)
                + "&" + ParamterAdd("password", this.smsPassword) + "&" + ParamterAdd("mobile", this.MobileNum)
                + "&" + ParamterAdd("content", this.Content);
        }
        /// <summary>
        /// 组合请求URI中的参数
        /// </summary>
        /// <param name="key">字段名</param>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        private string ParamterAdd(string key, string value)
        {
            // The platform takes Chinese only as UTF-8.
            return key + "=" + HttpUtility.UrlEncode(value, System.Text.Encoding.UTF8);
        }
        public DaZhangGuiSender()
        {
            // The endpoint, account and method are set here once and stay fixed for this instance.
            // The method value "sendUtf8Msg" is sent together with UTF-8 URL-encoded content.
            this.smsURI = "http://sms.10690580.com:8000/servlet/UserServiceAPI";
            this.smsUserNumber = "YOUR_SMS_USER_ID";
            this.smsPassword = "YOUR_SMS_PASSWORD";
            this.smsMethod = "sendUtf8Msg";

        }
    }
}
