using System.Runtime.CompilerServices;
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
        /// <summary>
        /// 短信接受方手机号码
        /// </summary>
        private string MobileNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// 短信内容
        /// </summary>
        private string Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// 短信发送结果状态代码及字符串
        /// </summary>
        private string ResultMsg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// 短信发送是否成功
        /// </summary>
        private bool Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// 短信内容错误提示
        /// </summary>
        private string ContentErrorMsg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// 检查短信内容是否可发
        /// 调用这个方法后被验证没问题的短信内容会添加到私有变量中
        /// 再次验证会创建新的返回实体
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckContent(string content)
        {
            return true;
        }

        /// <summary>
        /// 短信内容错误验证信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ContentErrorMessage()
        {
            return null;
        }

        /// <summary>
        /// 添加收件人，需要发给谁和发什么内容。需要被检查。
        /// </summary>
        /// <param name="mobileNum"></param>
        /// <param name="content"></param>
        /// <returns>短信内容可检查，</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetSendData(string mobileNum, string content)
        {
            return true;
        }

        /// <summary>
        /// 发送到短信平台的系列操作
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendSmsOpration()
        {
        }

        /// <summary>
        /// 判断短信是否提交给SMS服务器成功
        /// </summary>
        /// <returns>成功为true，失败为false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Success()
        {
            return true;
        }
        /// <summary>
        /// 短信是否成功提交给了服务器，最终发送根据状态单独判断。
        /// </summary>
        /// <param name="resultMsg">发送短信之后的回复</param>
        /// <returns>true-提交成功，flase提交失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSuccessed(string resultMsg)
        {
            return true;
        }
        /// <summary>
        /// 返回解析后的提交信息状态
        /// </summary>
        /// <returns>提交状态代码和提交状态描述</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetResultMsg()
        {
            return null;
        }
        /// <summary>
        /// 解析短信平台返回内容，转成中文。
        /// </summary>
        /// <param name="resultMsg">短信平台返回的代码</param>
        /// <returns>成功发送后，根据返回状态代码，显示的中文信息。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Message(string resultMsg)
        {
            return null;
        }
        /// <summary>
        /// 创建短信请求URI
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string UrlCreator()
        {
            return null;
        }
        /// <summary>
        /// 组合请求URI中的参数
        /// </summary>
        /// <param name="key">字段名</param>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ParamterAdd(string key, string value)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DaZhangGuiSender()
        {
            // The endpoint, user number and password are private and assigned nowhere else in this
            // class, so every instance uses this gateway and account; changing them means editing
            // here.
            this.smsURI = "http://sms.10690580.com:8000/servlet/UserServiceAPI";
            this.smsUserNumber = "YOUR_SMS_USER_ID";
            this.smsPassword = "YOUR_SMS_PASSWORD";

        }
    }
}
