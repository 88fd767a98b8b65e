/*
 * A right that holds an on flag, an expiry time and a bound product.
 */
using System;
using AliBee.Toucan.TenantSystem;

namespace AliBee.Update
{
    public class BaseRight
    {
        bool _enable;
        DateTime _expireDate;
        Product _bindProduct;

        public BaseRight()
        {
        }

        public BaseRight(bool enable, DateTime expireDate, Product pd)
        {
            _enable = enable;
            _expireDate = expireDate;
            _bindProduct = pd;
        }

        public bool Enable
        {
            // The right counts as enabled while the flag is set or until the expiry passes.
            // Setting Enable to false has no effect before then.
            get { return (_enable) || (_expireDate > DateTime.Now); }
            set { _enable = value; }
        }

        public DateTime ExpireDate
        {
            get { return _expireDate; }
            set { _expireDate = value; }
        }

        public Product BindProduct
        {
            get { return (_bindProduct); }
            set { _bindProduct = value; }
        }

        public virtual bool Compare(BaseRight right)
        { return true; }
    }
}
