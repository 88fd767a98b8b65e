using NUnit.Framework;


namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// 短信发送工厂
    /// </summary>
    public class SmsSenderFactory
    {
        /// <summary>
        /// Each getter here returns null, so callers must check the result before calling Send on
        /// it.
        /// </summary>
        public ISmsSender GetAliBeeSender()
        {
            return null;
        }

        public ISmsSender GetBeexSender()
        {
            return null;
        }
        public ISmsSender GetTestSender()
        {
            return null;
        }
        #region 测试方法
        private static void TestSendSms()
        {
            Assert.AreEqual(0, new SmsSenderFactory().GetAliBeeSender().Send(new SmsSendParam() { Phone = "13800000000", Messages = new[] { "queryflow3query19hehe" } }).Sent, "发送失败");

        }
        #endregion
    }
}
