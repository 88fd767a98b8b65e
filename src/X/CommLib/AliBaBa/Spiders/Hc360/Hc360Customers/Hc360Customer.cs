namespace X.CommLib.AliBaBa.Spiders.Hc360.Hc360Customers
{
    using System;

    [Serializable]
    public class Hc360Customer : Customer
    {
        /// <summary>
        /// Always reports true. Assignments are accepted and ignored.
        /// </summary>
        public bool IsMMT { get { return true; } set { } }
    }
}
