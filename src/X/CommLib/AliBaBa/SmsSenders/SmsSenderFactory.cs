using X.CommLib.Configs;
using NUnit.Framework;


namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// 短信发送工厂
    /// </summary>
    public class SmsSenderFactory
    {
        /// <summary>
        /// AliBee sends through the JXu gateway, with the account of the program's settings.
        /// </summary>
        public ISmsSender GetAliBeeSender()
        {
            return new JXuForReqSmsSender(null);
        }

        /// <summary>
        /// BeeX sends through the Fenlelio platform, with the account of the program's settings.
        /// </summary>
        public ISmsSender GetBeexSender()
        {
            return new SmsFenlelioSender("FenlelioAccount".AppSetting(), "FenlelioPassword".AppSetting());
        }

        /// <summary>
        /// The Fenlelio platform with its test account.
        /// </summary>
        public ISmsSender GetTestSender()
        {
            return new SmsFenlelioSender("YOUR_ACCOUNT", "YOUR_PASSWORD");
        }
        #region 测试方法
        private static void TestSendSms()
        {
            Assert.AreEqual(0, new SmsSenderFactory().GetAliBeeSender().Send(new SmsSendParam() { Phone = "13800000000", Messages = new[] { "queryflow3query19hehe" } }).Sent, "发送失败");

        }
        #endregion
    }
}
