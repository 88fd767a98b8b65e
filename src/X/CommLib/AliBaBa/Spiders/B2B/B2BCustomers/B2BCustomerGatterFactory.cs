/*
 * Picks a gatherer for a company link. A host check comes first, then a page download that looks
 * for the certification marker; a link that passes neither throws.
 */
using System;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    public class B2BCustomerGatterFactory
    {
        public ICustomerGatter CreateCustomerGatter(string url,string name)
        {
            if (B2BCustomerGatter.IsCustomer(url))
            {
                return new B2BCustomerGatter(url, name);
            }else if(B2BCertifiedCustomerGatter.IsCertifiedCustomer(url)){
                return new B2BCertifiedCustomerGatter(url, name);
            }
            throw new Exception(url + "不是客户连接地址信息");
        }
    }
}
