/*
 * Abstract base for objects that report through a logging event. Subclasses call the protected
 * PostLoggingMessage overloads, which raise OnLogginEvent with this as sender, and the static
 * overloads raise any given handler the same way. Each overload does nothing when no handler is
 * subscribed, and messages without a type default to LOG_INFO.
 */
using System;
using X.CommLib.Threader;

namespace X.CommLib.Logs
{
    public abstract class NormalLogginger : IWorkLoggingInterface
    {
        public static void PostLoggingMessage(LoggingEventHandler eventHandler, object sender, LoggingType loggingType, string msg, Exception error = null)
        {
            if (eventHandler != null)
            {
                // The handler runs synchronously on the caller's thread before this returns.
                eventHandler.Invoke(sender, new LoggingEventArgs(sender, loggingType, msg, error));
            }
        }

        public static void PostLoggingMessage(LoggingEventHandler eventHandler, object sender, string msg, Exception error = null)
        {
            if (eventHandler != null)
            {
                eventHandler.Invoke(sender, new LoggingEventArgs(sender, LoggingType.LOG_INFO, msg, error));
            }
        }

        public static void PostLoggingMessage(LoggingEventHandler eventHandler, object sender, LoggingEventArgs e)
        {
            if (eventHandler != null)
            {
                eventHandler.Invoke(sender, e);
            }
        }

        private LoggingEventHandler onLogginEvent;

        public event LoggingEventHandler OnLogginEvent
        {
            add
            {
                // Null subscriptions are ignored, so the field holds only real handlers.
                if (value != null) { this.onLogginEvent += value; }
            }

            remove
            {
                this.onLogginEvent -= value;
            }
        }

        protected void PostLoggingMessage(object sender, LoggingEventArgs e)
        {
            if (this.onLogginEvent != null) { this.onLogginEvent(sender, e); };
        }

        protected void PostLoggingMessage(LoggingEventArgs e)
        {
            // Copied to a local so an unsubscribe between the check and the call cannot leave the
            // handler null.
            var handler = this.onLogginEvent;
            if (handler != null) { handler(this, e); };
        }

        protected void PostLoggingMessage(string message, Exception error = null)
        {
            var handler = this.onLogginEvent;
            if (handler != null) { handler(this, new LoggingEventArgs(this, LoggingType.LOG_INFO, message, error)); }
        }

        protected void PostLoggingMessage(LoggingType loggingType, string message, Exception error = null)
        {
            var handler = this.onLogginEvent;
            if (handler != null) { handler(this, new LoggingEventArgs(this, loggingType, message, error)); }

        }
    }

}
