using AliBee.Toucan.TenantSystem;
using Selbedor.TenantSystem.BL.Common;
using Selbedor.TenantSystem.BL.OrderForms;
using System;

namespace AliBee.Update
{
    /// <summary>
    /// Quota right: how many messages may be sent, how many were sent, and which order granted
    /// them.
    /// </summary>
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

        /// <summary>
        /// Not clamped: 100 allowed and 30 sent gives 70, but more sent than allowed yields a
        /// negative value.
        /// </summary>
        public int LeftSendCount
        {
            get
            {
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

        /// <summary>
        /// A null parentOrder is allowed; the counts and ParentOrderId then stay zero.
        /// </summary>
        public BasePieceRight(bool enable, DateTime expireDate, AliBee.Toucan.TenantSystem.Product pd, FullOrderForm parentOrder) : base(enable, expireDate, pd)
        {
            if (parentOrder != null)
            {
                this.PickCountInfoFromOrder(parentOrder);
            }
        }

        /// <summary>
        /// Copies the order's counts once, so later changes to the order are not seen here.
        /// </summary>
        protected void PickCountInfoFromOrder(FullOrderForm order)
        {
            this.CanSendCount = order.CanSendCount;
            this.HasSendCount = order.HasSendCount;
            this.ParentOrderId = order.Id;
        }

        public override bool Compare(BaseRight right)
        {
            return true;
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

        public AliWangWangRight(bool enable, DateTime expireDate, AliBee.Toucan.TenantSystem.Product pd) : base(enable, expireDate, pd)
        {
        }
    }
}
