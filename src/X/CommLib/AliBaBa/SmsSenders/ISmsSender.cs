namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// 短信发送接口
    /// </summary>
    public interface ISmsSender
    {
        /// <summary>
        /// Read-only; each implementation supplies its own provider name.
        /// </summary>
        string Provider { get; }

        SmsSendResult Send(SmsSendParam smsSendParam);

        string DetectFilterWords(string message);

        /// <summary>
        /// 发送一条短信到一个号码，带签名
        /// </summary>
        SmsSendResult Send(string mobile, string content, string sign);

        /// <summary>
        /// 检查短信内容; isSuccess false gives the reason
        /// </summary>
        string StringChecker(string content, out bool isSuccess);
    }
}
