/*
 * Base for crawlers that return a site's category tree under a name. Messages go through
 * SendLogingEvent to any attached LoggingEvent handlers and are dropped when none are attached;
 * the one-argument form sends them as Info.
 */
namespace X.CommLib.AliBaBa.Spiders
{
    using X.CommLib.Threader;

    public abstract class CatalogManager : ICatalogManager
    {
        public abstract string Name { get; }
        public abstract Catalog[] GetCatalogs();
        private LoggingEventHandler _loggingEvent;
        protected void SendLogingEvent(LoggingType type, string message, System.Exception error = null)
        {
            if (_loggingEvent != null)
                _loggingEvent(this, new LoggingEventArgs(type, message, error));
        }

        protected void SendLogingEvent(string message)
        {
            SendLogingEvent(LoggingType.Info, message);
        }

        public event LoggingEventHandler LoggingEvent
        {
            add
            {
                _loggingEvent += value;
            }
            remove
            {
                _loggingEvent -=value;
            }
        }
    }
}
