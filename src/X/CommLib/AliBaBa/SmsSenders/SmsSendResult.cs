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
    }
}
