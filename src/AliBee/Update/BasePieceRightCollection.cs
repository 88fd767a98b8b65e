using System.Collections.Generic;
namespace AliBee.Update
{
    /// <summary>
    /// List of piece rights that also tracks a message-sending quota.
    /// </summary>
    public class BasePieceRightCollection: List<BasePieceRight>
    {
        int _canSendCount;
        int _hasSendCount;

        public int CanSendCount
        {
            get { return _canSendCount; }
            protected set { _canSendCount = value; }
        }

        public int HasSendCount
        {
            get { return _hasSendCount; }
            protected set { _hasSendCount = value; }
        }

        /// <summary>
        /// Not clamped. For example, 100 allowed with 30 sent gives 70, and sending past the quota
        /// gives a negative value.
        /// </summary>
        public int LeftSendCount
        {
            get { return _canSendCount - _hasSendCount; }
        }

        /// <summary>
        /// This hides List.Add rather than overriding it, so calls through a List or IList
        /// reference skip this method.
        /// </summary>
        new public void Add(BasePieceRight right)
        { }

        public void Addecord(int count)
        { }

        protected BasePieceRight MoveToNextRight()
        { return null; }
        public bool Compare(BasePieceRightCollection smsGroup)
        { return  true; }

        public BasePieceRight FindRightByOrder(BasePieceRight expectValue)
        {
            return null;
        }

        private static bool CompareByOrderId(BasePieceRight actualValue, BasePieceRight expectVaule)
        { return true; }
    }
}
