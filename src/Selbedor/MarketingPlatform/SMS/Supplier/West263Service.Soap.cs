using AliBee.West263;

namespace SelbeDor.MarketingPlatform.SMS.Supplier
{
    /// <summary>
    /// The sending half: the West263 SOAP service (AliBee.West263.sendSMS, its address in the
    /// program's settings) sends each SMS and answers "1" when it took it, else why not.
    /// </summary>
    public partial class West263Service
    {
        private const string Accepted = "1";

        /// <summary>
        /// The account that a licensed service sends with.
        /// </summary>
        public string UserName { get; set; }

        public string UserPwd { get; set; }

        protected bool SendMessage(string no, string user, string pwd, string content, out string resultMessage)
        {
            using (var service = new sendSMS())
            {
                resultMessage = service.Sendsms(new smsData { Mobile = no, SendContent = content, Maildomain = user, key = pwd });
            }
            if (resultMessage != Accepted)
                return false;
            LeftPermitAmount -= CaculateSMSCount(content);
            return true;
        }

        public bool SendSMS(string mobiles, string content, out bool result, out string resultMessage)
        {
            result = Send(mobiles, content, out resultMessage);
            return result;
        }
    }
}
