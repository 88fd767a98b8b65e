/*
 * Sends SMS through SendMessage with the account name and password read from AliBeeConfig.Config,
 * and sizes a content as a number of 200-character units.
 */
using System;

namespace SelbeDor.MarketingPlatform.SMS.Supplier
{
    public partial class West263Service : ISMSService
    {
        private int _leftPermitAmount;

        public virtual int LeftPermitAmount
        {
            get { return _leftPermitAmount; }
            set { _leftPermitAmount = value; }
        }

        public West263Service()
        {
            // Without an amount the counter starts at 100; Send here never changes it.
            LeftPermitAmount = 100;
        }

        public West263Service(int amount)
        {
            LeftPermitAmount = amount;
        }

        public virtual bool Send(string no, string cnt, out string resultMessage)
        {
            return SendMessage(no, AliBeeConfig.Config.SMSSup263_User, AliBeeConfig.Config.SMSSup263_Password, cnt, out resultMessage);
        }

        public int CaculateSMSCount(string content)
        {
            const int unitNum = 200;            
            // Rounds up, so 0 characters give 0, 200 give 1 and 201 give 2.
            return (int)Math.Ceiling((double)content.Length / unitNum);

        }
    }
}
