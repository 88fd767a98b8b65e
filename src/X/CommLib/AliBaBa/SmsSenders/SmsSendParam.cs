namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// 短信发送参数
    /// </summary>
    public class SmsSendParam
    {
        /// <summary>
        /// 发送短信人号码
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 需要发送的多条短信
        /// </summary>
        public string[] Messages { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string Sign { get; set; }
    }
}
