/*
 * Fetches one customer, identified by URL, name and account.
 */
namespace X.CommLib.AliBaBa.Spiders
{
    public interface ICustomerGatter
    {
        string Url { get; }

        string Name { get; }

        string Account { get; }

        Customer GetCustomer();
    }
}
