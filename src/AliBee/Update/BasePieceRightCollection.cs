/*
 * A list of piece rights that keeps running totals of how many pieces its rights allow and how
 * many were sent. The totals move only through Add, Clear and Addecord; other List members such as
 * Remove or AddRange leave them unchanged. Addecord adds a sent count to the total and to the
 * first right that still has some left.
 */
using System.Collections.Generic;
namespace AliBee.Update
{
    public class BasePieceRightCollection: List<BasePieceRight>
    {
        private static BasePieceRightCollection _instance;

        /// <summary>
        /// The rights that the program's usage has made and the tenant server has not taken yet.
        /// </summary>
        public static BasePieceRightCollection Instance
        {
            get
            {
                // The null check and the creation share one lock, so concurrent first calls get
                // the same instance. Its No is the user account read at that first call.
                lock (typeof(BasePieceRightCollection))
                {
                    if (_instance == null)
                        _instance = new BasePieceRightCollection { No = VersionUpdateSetting.UserAccount };
                    return _instance;
                }
            }
        }

        /// <summary>
        /// The user that the rights are counted for.
        /// </summary>
        public string No { get; set; }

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
        /// This can go below zero, because Addecord adds counts without checking what is left.
        /// </summary>
        public int LeftSendCount
        {
            get { return _canSendCount - _hasSendCount; }
        }

        /// <summary>
        /// Declared with new, so a call through a List&lt;BasePieceRight&gt; reference skips the
        /// totals.
        /// </summary>
        new public void Add(BasePieceRight right)
        {
            base.Add(right);
            _canSendCount += right.CanSendCount;
            _hasSendCount += right.HasSendCount;
        }

        /// <summary>
        /// Adds the right unless the same one is here already.
        /// </summary>
        public void AddRight(BasePieceRight right)
        {
            // Equality is decided by each right's own Compare.
            if (!Exists(r => r.Compare(right)))
                Add(right);
        }

        new public void Clear()
        {
            base.Clear();
            _canSendCount = 0;
            _hasSendCount = 0;
        }

        /// <summary>
        /// Counts pieces sent against the first right that has some left.
        /// </summary>
        public void Addecord(int count)
        {
            // The total grows even when no right has any left. The whole count goes to one right:
            // with 2 and 5 left, Addecord(3) puts all 3 on the first, which is left at -1.
            _hasSendCount += count;
            BasePieceRight right = MoveToNextRight();
            if (right != null)
                right.HasSendCount += count;
        }

        protected BasePieceRight MoveToNextRight()
        { return Find(r => r.LeftSendCount > 0); }

        public bool Compare(BasePieceRightCollection smsGroup)
        { return smsGroup != null && smsGroup.Count == Count && TrueForAll(r => smsGroup.Exists(o => o.Compare(r))); }

        public BasePieceRight FindRightByOrder(BasePieceRight expectValue)
        {
            return Find(r => CompareByOrderId(r, expectValue));
        }

        private static bool CompareByOrderId(BasePieceRight actualValue, BasePieceRight expectVaule)
        { return actualValue.ParentOrderId == expectVaule.ParentOrderId; }

        public string ToXmlString()
        {
            return SelbeDor.Serializer.Serialize(typeof(BasePieceRightCollection), this);
        }
    }
}
