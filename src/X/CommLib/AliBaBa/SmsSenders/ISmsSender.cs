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
    }
}
