/*
 * log4net and Windows Forms helpers. They write process and machine details to a log, point a
 * log4net global property at a path under the application directory, and find the file of the
 * first rolling file appender. They also hook the application-wide unhandled-exception events so
 * each such error reaches a handler, which by default logs it through RecodeUnknowError. Hooking
 * is cumulative: every call adds new handlers and none are removed, so calling twice reports each
 * error twice.
 */
using System;
using System.Threading;
using System.IO;
using X.Log;
using log4net.Appender;
using log4net;
using log4net.Repository;
using log4net.Repository.Hierarchy;
using System.Windows.Forms;
using X.CommLib.Threader;

namespace X.CommLib.Logs
{
    public partial class LogHelper
    {
        /// <summary>
        /// 将系统环境变量 记录到 摸个 log 中去 
        /// </summary>
        /// <param name="log"></param>
        public static void RecodeSystemInfo(ILog log)
        {
            // Writes one Info line with OS version, process bitness, runtime version, machine,
            // user, processor count, base directory and current directory.
            log.Info(string.Format("操作系统:{0} 64位:{1} 运行时:{2} 机器:{3} 用户:{4} 处理器:{5} 程序目录:{6} 工作目录:{7}",
                Environment.OSVersion, Environment.Is64BitProcess, Environment.Version, Environment.MachineName,
                Environment.UserName, Environment.ProcessorCount, AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory));
        }

        public static void SetLogPath(string logFilePart, string pathPropertiyName = "LogPath")
        {
            //设置文件存储路径        
            var logpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, logFilePart);
            // For example, logFilePart Logs stores the base directory joined with Logs under the
            // LogPath property. Only configuration resolved after this call can pick it up.
            GlobalContext.Properties[pathPropertiyName] = logpath;
        }

        public static string GetRollingFileAppenderFilePath()
        {
            ILoggerRepository repo = LogManager.GetRepository();
            // The cast assumes the default repository is a Hierarchy; any other repository type
            // throws InvalidCastException.
            Hierarchy hier = (Hierarchy)repo;
            IAppender[] appenders = hier.GetAppenders();
            string filePath = null;
            foreach (IAppender appender in appenders)
            {
                if (appender is RollingFileAppender)
                {
                    RollingFileAppender rfa = (RollingFileAppender)appender;
                    filePath = rfa.File;
                    break;
                }
            }

            // Null when no rolling file appender is configured; with several, the first in the
            // appender list wins.
            return filePath;
        }

        /// <summary>
        /// 记录未知错误
        /// </summary>
        /// <param name="log"></param>
        public static void ProcessUnknowError(ILog log = null)
        {
            ProcessUnknowError((title, sender, msg, error) =>
            {
                // A null log makes RecodeUnknowError fall back to the logger for LogHelper.
                RecodeUnknowError(title, sender, msg, error, log);
            }
            );
        }


        public static void ProcessUnknowError(ProcessUnknowErrorFuncHandler func)
        {
            //线程异常消息捕获
            Application.ThreadException += (sender, e) =>
            {
                func("在线程中发生异常", sender, null, e.Exception);
            };

            //非线程异常消息捕获
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                func("UnhandledException", sender, null, (Exception)e.ExceptionObject);
            };
        }

        private static void ProcessUnknowError(string title, object sender, object error, ProcessUnknowErrorFuncHandler func)
        {
            //线程异常消息捕获
            Application.ThreadException += (object sender1,ThreadExceptionEventArgs e) =>
            {
                func("在线程中发生异常", sender1, null, e.Exception);
            };

            //非线程异常消息捕获
            AppDomain.CurrentDomain.UnhandledException += (object sender1,UnhandledExceptionEventArgs e) =>
            {
                func("UnhandledException", sender1, null, (Exception)e.ExceptionObject);
            };

        }

        /// <summary>
        /// 记录未知错误
        /// </summary>
        /// <param name="log"></param>
        public static void RecodeUnknowError(string title, object sender, string msg, Exception error, ILog log = null)
        {
            var logger = log ?? LogManager.GetLogger(typeof(LogHelper));
            // The arguments are placed out of order. With title T, no message and error text boom,
            // the text is 异常名称T, two line breaks, the empty message, a line break and boom.
            logger.Error(string.Format("异常名称{0}\r\n{3}{1}\r\n{2}", title, msg, error == null ? "" : error.Message, Environment.NewLine), error);
        }
    }

    /// <summary>
    /// 处理未知错误: the title, who raised it, a message and the error
    /// </summary>
    public delegate void ProcessUnknowErrorFuncHandler(string title, object sender, string msg, Exception error);
}
