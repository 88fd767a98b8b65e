using log4net;

namespace X.CommLib.Log4
{
    public static class LogBase
    {
        /// <summary>
        /// The log of the back-office steps (logger "Transaction").
        /// </summary>
        public static readonly ILog TransactionLogger = LogManager.GetLogger("Transaction");
    }
}
