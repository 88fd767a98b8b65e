/*
 * Implements ISMSService without any network call: sending waits one second and succeeds for every
 * number but one fixed marker value, lowering a counter on each success.
 */
namespace SelbeDor.MarketingPlatform.SMS.Supplier
{
    public class DebugFackService : ISMSService
    {
        private int _leftPermitAmount;

        public int LeftPermitAmount
        {
            get { return _leftPermitAmount; }
            set { _leftPermitAmount = value; }
        }

        public DebugFackService(int amount)
        {
            LeftPermitAmount = amount;
        }

        public bool Send(string no, string cnt, out string resultMessage)
        {
            // Only the exact string ERROR_NUMBER fails, and it leaves the counter unchanged.
            if (no == "ERROR_NUMBER")
            {
                resultMessage = "调试错误";
                return false;
            }

            // Joining the current thread with a timeout just blocks it for 1000 ms, so the calling
            // thread waits a second per successful message.
            System.Threading.Thread.CurrentThread.Join(1000);
            resultMessage = "成功";
            // There is no lower bound, so the count goes below zero once sends exceed the initial
            // amount.
            LeftPermitAmount--;
            return true;
        }

        public bool SendSMS(string mobiles, string content, out bool result, out string resultMessage)
        {
            // The out result and the return value are always the same.
            result = Send(mobiles, content, out resultMessage);
            return result;
        }

        public int CaculateSMSCount(string content)
        { 
            // Counts one per character, so a 70-character content gives 70; null content throws.
            return content.Length;
        }
    }
}
