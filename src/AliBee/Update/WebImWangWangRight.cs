/*
 * A serializable BaseRight with no members of its own; its constructors pass the enable flag,
 * expiry date and product straight through.
 */
using System;
using AliBee.Toucan.TenantSystem;

namespace AliBee.Update
{
    [Serializable]
    public class WebImWangWangRight : BaseRight
    {
        public WebImWangWangRight() : base() { }

        public WebImWangWangRight(bool enable, DateTime expireDate, Product pd)
            : base(enable, expireDate, pd)
        {
        }
    }
}
