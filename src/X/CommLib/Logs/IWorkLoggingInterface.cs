/*
 * Anything that reports log messages through one logging event.
 */
using X.CommLib.Threader;

namespace X.CommLib.Logs
{
    public interface IWorkLoggingInterface
    {
        event LoggingEventHandler OnLogginEvent;
    }
}
