/*
 * Adds nothing and behaves exactly as Hc360CustomerListGatter does.
 */
namespace X.CommLib.AliBaBa.Spiders.Hc360.Hc360Customers
{
    public class Hc360SearchCustomerListGatter : Hc360CustomerListGatter
    {
    }
}
