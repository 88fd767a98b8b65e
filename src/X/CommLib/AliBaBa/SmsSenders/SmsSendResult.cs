using System;

namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// 短信发送结果
    /// </summary>
    public class SmsSendResult
    {
        /// <summary>
        /// 发送多条短信，成功的数目
        /// </summary>
        public int Sent { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public Exception Error { get; set; }

        /// <summary>
        /// 已经成功了几条
        /// </summary>
        public string[] SentMessages { get; set; }

        /// <summary>
        /// 是否发送成功: no error, and the gateways answered 0 (their code for taken) for every piece
        /// </summary>
        public bool IsSuccess
        {
            get { return Error == null && SentMessages != null && Sent == 0; }
        }

        /// <summary>
        /// 结果信息: the error's text, or the gateways' code
        /// </summary>
        public string Message
        {
            get { return Error != null ? Error.Message : IsSuccess ? "发送成功" : "错误代码:" + Sent; }
        }
    }
}
