/*
 * A named catalog source that also raises logging events.
 */
using X.CommLib.Threader;

namespace X.CommLib.AliBaBa.Spiders
{
    public interface ICatalogManager
    {
        event LoggingEventHandler LoggingEvent;

        string Name { get; }

        Catalog[] GetCatalogs();
    }
}
