/*
 * Walks a paged customer list, tracking page numbers and URLs, and creates customer fetchers.
 */
namespace X.CommLib.AliBaBa.Spiders
{
    public interface ICustomerListGatter
    {
        int CurrnetPage { get; }

        int PageAmount { get; }

        string CurrentUrl { get; }

        string NextUrl { get; }

        bool MoveNextPage();

        ICustomerGatter[] CreateCustomerGatter();
    }
}
