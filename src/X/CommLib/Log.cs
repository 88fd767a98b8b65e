using System;
using log4net;

namespace X.Log
{
    // The library's files import this namespace; its logger is X.CommLib.Log, where the name Log
    // is found first from the X.CommLib namespaces.
}

namespace X.CommLib
{
    /// <summary>
    /// The library's log, through log4net.
    /// </summary>
    public static class Log
    {
        private static readonly ILog Logger = LogManager.GetLogger("X.CommLib");

        public static void Info(string message)
        {
            Logger.Info(message);
        }

        public static void Info(string format, params object[] args)
        {
            Logger.InfoFormat(format, args);
        }

        public static void Warn(string message)
        {
            Logger.Warn(message);
        }

        public static void Error(string message, Exception error)
        {
            Logger.Error(message, error);
        }

        /// <summary>
        /// A formatted error; an exception last among the arguments goes to the log as the error.
        /// </summary>
        public static void Error(string format, params object[] args)
        {
            Logger.Error(string.Format(format, args), args.Length > 0 ? args[args.Length - 1] as Exception : null);
        }
    }

    public static class DateTimeExtends
    {
        /// <summary>
        /// The time to the millisecond, e.g. 2026-05-01 08:30:00.125.
        /// </summary>
        public static string ToFullTime(this DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}

namespace X.CommLib.Aop
{
    public static class TraceBuilder
    {
        /// <summary>
        /// Runs the action and traces its name, how long it took and what it threw.
        /// </summary>
        public static void RuntimeExecute(Action action, string name = null)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                action();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("[{0}] {1}", name, e.Message));
                throw;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLine(string.Format("[{0}] {1} ms", name, watch.ElapsedMilliseconds));
            }
        }
    }
}

namespace X.CommLib.Val
{
    public static class ColumnsExplain
    {
        /// <summary>
        /// The prefix that marks an auto-increment column.
        /// </summary>
        public const string AUTOINCREMENT = "AUTOINCREMENT";
    }
}

namespace X.CommLib.Ctrl
{
    public static class RandomUtility
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// A number from min up to max, both included.
        /// </summary>
        public static int RandomBetween(int min, int max)
        {
            lock (Random)
                return Random.Next(min, max + 1);
        }
    }
}

namespace X.CommLib.Properties
{
    /// <summary>
    /// The library's message texts.
    /// </summary>
    internal static class Constant
    {
        internal const string TASK_HEADER_WITH_THREADER = "執行緒 {0} ";
        internal const string TASK_STOPED_WITH_REASON_ERROR = "因錯誤停止作業: ";
    }
}

namespace X.CommLib.Functions
{
    public static class SqliteTools
    {
        /// <summary>
        /// The connection string of the SQLite file, which is made (with the password) when
        /// autoCreate allows and it does not exist.
        /// </summary>
        public static string SqliteConnectionString(string dbPath, string dbPass, bool autoCreate)
        {
            var connection = X.CommLib.DataBase.SqliteDbCreater.CreateConnection(dbPath, dbPass, autoCreate);
            if (connection == null)
                throw new System.IO.FileNotFoundException("没有数据库文件", dbPath);
            using (connection)
                return connection.ConnectionString;
        }
    }
}

namespace X.CommLib.Function
{
}

namespace X.CommLib.Guard.Exception
{
}

namespace X.CommLib.Net.Date
{
}

namespace X.CommLib.Net.Product
{
}

namespace X.CommLib.FileSaver.Net
{
}
