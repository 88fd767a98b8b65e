namespace SelbeDor.MarketingPlatform.SMS
{
    /// <summary>
    /// 短信服务接口
    /// </summary>
    public interface ISMSService
    {

        /// <summary>
        /// Read-only; callers cannot change the remaining count.
        /// </summary>
        int LeftPermitAmount { get; }

        bool Send(string no, string cnt, out string resultMessage);

        /// <summary>
        /// Sends the content to the numbers; result is the service's answer, as the return value.
        /// </summary>
        bool SendSMS(string mobiles, string content, out bool result, out string resultMessage);

        /// <summary>
        /// 检测并计算字数
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        int CaculateSMSCount(string content);
    }
}
