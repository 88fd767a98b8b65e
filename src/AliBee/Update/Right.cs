/*
 * Models usage rights with a send quota, built from an order form, a marketing record or XML text.
 * A BasePieceRight copies its allowed and used counts and the order's Id from a FullOrderForm when
 * one is given, and derives the remaining count from them. Compare matches two rights only when
 * counts, order and expiry all agree. XML conversion in both directions goes through
 * SelbeDor.Serializer, and AliWangWangRight adds nothing to BaseRight beyond its constructors.
 */
using AliBee.Toucan.TenantSystem;
using AliBee.Toucan.DataAccessAgent;
using Selbedor.TenantSystem.BL.OrderForms;
using System;

namespace AliBee.Update
{
    public class BasePieceRight : BaseRight
    {
        public int CanSendCount
        {
            get
            {
                return this._canSendCount;
            }
            set
            {
                this._canSendCount = value;
            }
        }

        public int HasSendCount
        {
            get
            {
                return this._hasSendCount;
            }
            set
            {
                this._hasSendCount = value;
            }
        }

        public int LeftSendCount
        {
            get
            {
                // Nothing clamps this, so it goes negative when more were sent than allowed: 10
                // allowed and 12 sent gives -2.
                return this.CanSendCount - this.HasSendCount;
            }
        }

        public int ParentOrderId
        {
            get
            {
                return this._parentOrderId;
            }
            set
            {
                this._parentOrderId = value;
            }
        }

        public BasePieceRight()
        {
        }

        public BasePieceRight(bool enable, DateTime expireDate, AliBee.Toucan.TenantSystem.Product pd, FullOrderForm parentOrder) : base(enable, expireDate, pd)
        {
            // Without an order, the counts and ParentOrderId keep their default of zero, so
            // LeftSendCount is 0.
            if (parentOrder != null)
            {
                this.PickCountInfoFromOrder(parentOrder);
            }
        }

        protected void PickCountInfoFromOrder(FullOrderForm order)
        {
            this.CanSendCount = order.CanSendCount;
            this.HasSendCount = order.HasSendCount;
            this.ParentOrderId = order.Id;
        }

        /// <summary>
        /// The same counts and order at the same time.
        /// </summary>
        public override bool Compare(BaseRight right)
        {
            // Any right that is not a BasePieceRight, including null, compares unequal, and Enable
            // takes no part in the match.
            var other = right as BasePieceRight;
            return other != null && other.CanSendCount == CanSendCount && other.HasSendCount == HasSendCount
                && other.ParentOrderId == ParentOrderId && other.ExpireDate == ExpireDate;
        }

        /// <summary>
        /// The key and IV that the licence file and the usage records are encrypted with.
        /// </summary>
        public static readonly byte[] EncryptKey = { 0x6D, 0x25, 0x58, 0x76, 0x53, 0x16, 0x29, 0x1A, 0x1E, 0x73, 0x6C, 0x68, 0x11, 0x60, 0x2F, 0x1A, 0xF0, 0x0A, 0xBF, 0x3D, 0x46, 0x8A, 0x65, 0x01 };

        public static readonly byte[] IV = { 0x54, 0x6F, 0x75, 0x63, 0x61, 0x6E, 0x8F, 0x26 };

        /// <summary>
        /// The pieces that a marketing record used, at its time; none for a record that used none.
        /// </summary>
        public static BasePieceRight NewRight(MarketingEffectRecord record)
        {
            // A zero or negative charge count gives null rather than an empty right, so callers
            // must check for null.
            if (record.MarketingChargeCount <= 0)
                return null;
            // Disabled, with no product or order. Only HasSendCount is set, so CanSendCount stays
            // 0 and LeftSendCount is the negated charge: 3 charged gives -3.
            return new BasePieceRight(false, record.MarketingTime, null, null) { HasSendCount = record.MarketingChargeCount };
        }

        /// <summary>
        /// A right from its XML; none when the text is not one.
        /// </summary>
        public static BasePieceRight NewRight(string xml)
        {
            try
            {
                // Only InvalidOperationException becomes null; any other exception reaches the
                // caller.
                return SelbeDor.Serializer.Desserialize(typeof(BasePieceRight), xml) as BasePieceRight;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public string ToXmlString()
        {
            return SelbeDor.Serializer.Serialize(typeof(BasePieceRight), this);
        }

        private int _canSendCount;

        private int _hasSendCount;

        private int _parentOrderId;
    }

    [Serializable]
    public class AliWangWangRight : BaseRight
    {
        public AliWangWangRight()
        {
        }

        /// <summary>
        /// Passes straight to the base and keeps no counts of its own.
        /// </summary>
        public AliWangWangRight(bool enable, DateTime expireDate, AliBee.Toucan.TenantSystem.Product pd) : base(enable, expireDate, pd)
        {
        }
    }
}
