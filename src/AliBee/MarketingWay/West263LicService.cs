/*
 * SMS service that fills its credentials and remaining permit amount from the account settings on
 * the first read of LeftPermitAmount, and records every send as a marketing action.
 */
using System;
using SelbeDor.MarketingPlatform.SMS.Supplier;

namespace AliBee.MarketingWay
{
    class West263LicService : West263Service
    {
        readonly MarketingProcessRecord MPRecord;

        bool HasInitialized;

        public West263LicService()
        {
            this.MPRecord = new MarketingProcessRecord();
        }

        public override int LeftPermitAmount
        {
            get
            {
                // If GetPermitAmount fails, HasInitialized stays false, so each later read retries
                // and the base value is returned meanwhile.
                if (this.HasInitialized == false)
                {
                    this.Initialize();
                }
                return base.LeftPermitAmount;
            }
            set
            {
                base.LeftPermitAmount = value;
            }
        }

        void Initialize()
        {
            this.UserName = AliBee.Toucan.MarketingPlatformWest263.UserAccountKits.LicenceId;
            this.UserPwd = AliBee.Toucan.MarketingPlatformWest263.UserAccountKits.Password;
            int amount = 0;
            if (AliBee.Toucan.MarketingPlatformWest263.UserAccountKits.GetPermitAmount(out amount))
            {
                this.LeftPermitAmount = amount;
                this.HasInitialized = true;
            }
        }

        public override bool Send(string no, string content,out string resultMessage)
        {
            bool ret = false;
            ret = base.Send(no, content, out resultMessage);
            // Recorded after the send whatever its outcome, as one charge at the local time.
            this.MPRecord.AddRecord(MarketingWayType.FixedNo, DateTime.Now, 1, no, content);
            return ret;
        }
    }
}
