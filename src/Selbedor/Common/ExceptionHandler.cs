using System;
using log4net;

namespace SelbeDor.Common
{
    /// <summary>
    /// Handles an exception that the user is not told of: it goes to the log only.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void SilentHandler(Exception e)
        {
            LogManager.GetLogger(typeof(ExceptionHandler)).Warn(e.Message, e);
        }
    }

    /// <summary>
    /// The program's error log.
    /// </summary>
    public class ToucanLogger
    {
        public static readonly ToucanLogger Tracker = new ToucanLogger();

        private readonly ILog _log = LogManager.GetLogger(typeof(ToucanLogger));

        public void WriteError(string title, string message)
        {
            _log.Error(title + ": " + message);
        }
    }
}
