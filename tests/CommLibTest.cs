using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using log4net;
using Microsoft.CSharp;
using NUnit.Framework;
using X.CommLib.AssemblyLoaders;
using X.CommLib.Consoles;
using X.CommLib.DataBase;
using X.CommLib.DataBase.DataBaseLockers;
using X.CommLib.Logs;
using X.CommLib.Miscellaneous;
using X.CommLib.Securities;
using X.CommLib.Threader;

namespace AliBee.Tests
{
    [TestFixture]
    public class CommLibTest
    {
        /// <summary>
        /// All tests share TestSetup.Dir, so each passes its own file name.
        /// </summary>
        private static string File(string name)
        {
            return Path.Combine(TestSetup.Dir, name);
        }

        [Test]
        public void SqliteTableIsCreatedWidenedAndSharedByLockedConnections()
        {
            string db = File("commlib.db");
            using (var conn = SqliteDbCreater.CreateConnection(db, "pw"))
            {
                conn.Open();
                // Count defaults to 0 and Done to true.
                var columns = new[] { SqliteDbCreater.GenerateDataColumn("Name", typeof(string)), SqliteDbCreater.GenerateDataColumn("Count", typeof(int), 0), SqliteDbCreater.GenerateDataColumn("Done", typeof(bool), true) };
                SqliteDbCreater.CreateOrUpdateTable(conn, "Item", columns);
                // Calling again with one extra column widens the table in place: the old columns
                // keep their order and Memo is appended.
                SqliteDbCreater.CreateOrUpdateTable(conn, "Item", columns.Concat(new[] { SqliteDbCreater.GenerateDataColumn("Memo", typeof(string)) }).ToArray());
                CollectionAssert.AreEqual(new[] { "Name", "Count", "Done", "Memo" }, DataBaseTools.GetTableColumnInfos(conn, "Item").Select(c => c.ColumnName).ToArray());
                new SQLiteCommand("INSERT INTO Item (Name) VALUES ('n')", conn).ExecuteNonQuery();
                // A true default is stored as 1. Reading it through Convert.ToString avoids
                // depending on how the provider maps the type.
                Assert.AreEqual("1", Convert.ToString(new SQLiteCommand("SELECT Done FROM Item", conn).ExecuteScalar()), "a bool default is 1");
                // Empties the table so the threaded writers below add up to exactly 40 rows.
                new SQLiteCommand("DELETE FROM Item", conn).ExecuteNonQuery();
                // Both lookups match names regardless of case.
                Assert.IsTrue(DataBaseTools.UserTableIsExist(conn, "item"));
                Assert.IsTrue(DataBaseTools.UserColumnIsExist(conn, "Item", "memo"));
            }

            var factory = new SqliteLockedConnectionFactory(db, "pw");
            var errors = new List<Exception>();
            ThreadStart writer = () =>
            {
                try
                {
                    for (int i = 0; i < 20; i++)
                        factory.RunSQlCommand(cmd =>
                        {
                            cmd.CommandText = "INSERT INTO Item (Name, Count) VALUES (@name, @count)";
                            cmd.Parameters.AddWithValue("@name", "n" + i);
                            cmd.Parameters.AddWithValue("@count", i);
                            return cmd.ExecuteNonQuery();
                        }, false);
                }
                catch (Exception e)
                {
                    // Exceptions are collected, because one thrown on a worker thread would not
                    // fail the test.
                    lock (errors) errors.Add(e);
                }
            };
            // Two writers of 20 rows each give the expected 40.
            var threads = new[] { new Thread(writer), new Thread(writer) };
            foreach (var t in threads) t.Start();
            foreach (var t in threads) t.Join();
            CollectionAssert.IsEmpty(errors);
            long count = DataBaseTools.RunSqlCommand<long, SQLiteConnection, SQLiteTransaction, SQLiteCommand>(factory, cmd =>
            {
                cmd.CommandText = "SELECT COUNT(*) FROM Item";
                return (long)cmd.ExecuteScalar();
            });
            Assert.AreEqual(40, count);
        }

        [Test]
        public void TheWriterLockKeepsReadersOutUntilItIsReleased()
        {
            var factory = new SqliteLockedConnectionFactory(File("lock.db"), "pw", true);
            DateTime released = DateTime.MinValue, read = DateTime.MinValue;
            var writing = new ManualResetEvent(false);
            var writer = new Thread(() =>
            {
                // The writer holds this connection for 300 ms.
                using (factory.GetConnection(false))
                {
                    writing.Set();
                    Thread.Sleep(300);
                    released = DateTime.Now;
                }
            });
            writer.Start();
            // Waits until the writer holds its connection; otherwise the reader could get in first
            // and the check would prove nothing.
            writing.WaitOne();
            using (factory.GetConnection(true))
                read = DateTime.Now;
            writer.Join();
            // The reader must only have got in after the writer's block ended.
            Assert.IsTrue(read >= released, "the reader waited for the writer");
            // Two nested reader connections on one thread would deadlock if readers excluded each
            // other.
            using (factory.GetConnection(true))
            using (factory.GetConnection(true))
                Assert.Pass("readers share the lock");
        }

        /// <summary>
        /// The menu is expected to list this command as "Greet Command".
        /// </summary>
        public class GreetCommand : ConsoleCommand
        {
            internal static int Steps;

            protected override void RunCommand()
            {
                Console.WriteLine("greeted");
                // One command run goes through both actions, adding 2 to Steps.
                ProcessMethodInvoker("steps", () => Steps++, () => Steps++);
            }
        }

        [Test]
        public void ConsoleMenuRunsTheCommandPickedByItsKey()
        {
            var input = Console.In;
            var output = Console.Out;
            var written = new StringWriter();
            // The asserts allow only one "greeted", so of x, g and Q only g runs the command.
            Console.SetIn(new StringReader("x\ng\nQ\n"));
            Console.SetOut(written);
            try
            {
                // Steps is static, so it is reset to keep earlier runs from counting.
                GreetCommand.Steps = 0;
                ConsoleCommand.RunCommands("Tool", 0, 0, new ConsoleCommand[] { new GreetCommand() });
            }
            finally
            {
                // Restored in finally so a failure does not leave later tests reading this script.
                Console.SetIn(input);
                Console.SetOut(output);
            }
            StringAssert.Contains("Greet Command", written.ToString());
            // Splitting on "greeted" gives one more piece than there are occurrences.
            Assert.AreEqual(1, written.ToString().Split(new[] { "greeted" }, StringSplitOptions.None).Length - 1);
            Assert.AreEqual(2, GreetCommand.Steps);

            // A No confirmed at the warning stays No.
            Console.SetIn(new StringReader("N\nY\n"));
            Console.SetOut(new StringWriter());
            try
            {
                // Reflection ties this check to the private method's name and static signature.
                Assert.AreEqual(false, typeof(ConsoleCommand).GetMethod("GetQuestionAnswer", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { "Go?", true }));
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
            }
        }

        [Test]
        public void ANewNavigationEndsTheTimeoutWatcherOfTheOneBefore()
        {
            // The callback runs on the watcher's thread, hence Interlocked.
            int timeouts = 0;
            var helper = new X.CommLib.Net.csExWBHelper.CsWebBrowserCtrl.NaivgateTimeoutHelper();
            helper.StartTimeOutChecker(TimeSpan.FromSeconds(2), () => Interlocked.Increment(ref timeouts));
            Thread.Sleep(500);
            // The page completed, and the next navigation starts its own watcher.
            helper.StopCheckTimeOut();
            // The first watcher's deadline is 2 s after start.
            helper.StartTimeOutChecker(TimeSpan.FromSeconds(30), () => Interlocked.Increment(ref timeouts));
            // The clock reaches 0.5 + 3 = 3.5 s, past that 2 s deadline and far short of 30 s. Any
            // count therefore means the first watcher still fired.
            Thread.Sleep(3000);
            helper.StopCheckTimeOut();
            Assert.AreEqual(0, timeouts);
        }

        [Test]
        public void PluginIsLoadedFromAFolderByTheKeyInItsConfig()
        {
            string dir = File("plugins");
            Directory.CreateDirectory(dir);
            string dll = Path.Combine(dir, "Acme.Greeter.dll");
            // Builds a one-class plugin into the plugins folder at run time.
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = dll },
                "namespace Acme.Greeter { public class Greeter : System.ICloneable { public object Clone() { return \"hello\"; } } }");
            CollectionAssert.IsEmpty(result.Errors);
            System.IO.File.WriteAllText(dll + ".config", "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"GreeterBase\" value=\"Acme.Greeter&#10;" + dir + ";Acme.Unplaced\" /></appSettings></configuration>");

            // Only the config carrying the GreeterBase key is found for "Greeter".
            var plugins = new PluginLoader().LoadPluginFromDirectory<ICloneable>("Greeter", dir);
            Assert.AreEqual(1, plugins.Length);
            Assert.AreEqual("hello", plugins[0].Clone());
            // The same folder yields nothing for a key that no config names.
            CollectionAssert.IsEmpty(new PluginLoader().LoadPluginFromDirectory<ICloneable>("Other", dir));

            var loader = new RemoteLoader();
            var assembly = loader.LoadAssembly(dll);
            // Single fails unless exactly one type is found.
            Assert.AreEqual("hello", loader.GetInstance<ICloneable>(assembly, loader.LoadInterfaceTypes(assembly, typeof(object)).Single()).Clone());
        }

        [Test]
        public void TaskThreaderRunsTheTaskOnEachThreadAndReportsItsStates()
        {
            int runs = 0;
            var states = new List<TaskThreaderStateChangedEventArgs>();
            // A failing assertion here throws on a worker thread before the increment, so it shows
            // up as runs below 4.
            var threader = new TaskThreader<string>(p => { Assert.AreEqual("target", p.WorkTarget); Interlocked.Increment(ref runs); });
            threader.OnTaskThreaderStateChangedEvent += (s, e) => { lock (states) states.Add(e); };
            threader.StartThreads("target", 4);
            threader.Join();
            Assert.AreEqual(4, runs);
            Assert.AreEqual(4, states.Count(s => s.ThreadState == TaskThreaderState.Running));
            // Five Quited states: one per thread, then one when all have stopped.
            Assert.AreEqual(5, states.Count(s => s.ThreadState == TaskThreaderState.Quited), "each thread, then all of them");
            // The message is matched exactly; changing its text breaks this test.
            Assert.AreEqual(1, states.Count(s => s.Message == "所有工作緒已停止結束."));
            Assert.IsFalse(threader.IsRunning);
            Assert.IsTrue(states.Any(s => s.ThreadState == TaskThreaderState.Ready));
        }

        [Test]
        public void TaskThreaderRetriesAFailingTaskUpToItsErrorLimit()
        {
            int runs = 0;
            var states = new List<TaskThreaderState>();
            var logs = new List<LoggingEventArgs>();
            // An error limit of 2 means the first run plus two retries: 3 runs, each reporting
            // Errors.
            var threader = new TaskThreader<object>(p => { Interlocked.Increment(ref runs); throw new InvalidOperationException("坏了"); }, 2);
            threader.OnTaskThreaderStateChangedEvent += (s, e) => { lock (states) states.Add(e.ThreadState); };
            threader.OnLoggingEvent += (s, e) => { lock (logs) logs.Add(e); };
            threader.StartThreads(null, 1, null);
            threader.Join();
            Assert.AreEqual(3, runs);
            Assert.AreEqual(3, states.Count(s => s == TaskThreaderState.Errors));
            // Ready states are dropped because they may come at any point; the run must end with
            // Stoped, then Quited.
            var run = states.Where(s => s != TaskThreaderState.Ready).ToList();
            CollectionAssert.AreEqual(new[] { TaskThreaderState.Stoped, TaskThreaderState.Quited }, run.Skip(run.Count - 2), "the error stop, then all stopped");
            // Every log line must be an error log carrying its exception.
            Assert.IsTrue(logs.All(l => l.Type == LoggingType.ErrorHandling && l.Error != null));
            StringAssert.Contains("坏了", logs[0].Message);
        }

        [Test]
        public void SimpleThreadRunsOnItsOwnThreadAndWaits()
        {
            int caller = Thread.CurrentThread.ManagedThreadId;
            Assert.AreNotEqual(caller, SimpleThread.RunThread(() => Thread.CurrentThread.ManagedThreadId));
            Assert.AreEqual(6, SimpleThread.RunThread<int, int>(x => x * 2, 3));
            // An exception on the thread must reach the caller.
            Assert.Catch(() => SimpleThread.RunThread(() => { throw new InvalidOperationException(); }));
            int polls = 0;
            // Polls every 1 ms, for at most 5 s, until the function returns true. That happens on
            // the third poll, so it runs exactly 3 times.
            SimpleThread.RunFunction(() => ++polls == 3, TimeSpan.FromSeconds(5), TimeSpan.FromMilliseconds(1));
            Assert.AreEqual(3, polls);
        }

        [Test]
        public void LogHelperWritesToTheRollingFileItNames()
        {
            // A unique relative file per run keeps runs from appending to each other's logs.
            string part = Path.Combine("Logs", "commlib-" + Guid.NewGuid().ToString("N") + ".log");
            var repository = LogManager.GetRepository();
            // Reset both here and in finally so this test's appender does not linger in the shared
            // repository.
            repository.ResetConfiguration();
            try
            {
                // The path must be set before Configure, which reads %property{LogPath} into the
                // appender's file name.
                LogHelper.SetLogPath(part);
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml("<log4net><appender name=\"Rolling\" type=\"log4net.Appender.RollingFileAppender\"><file type=\"log4net.Util.PatternString\" value=\"%property{LogPath}\" />"
                    + "<layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%message%newline\" /></layout></appender><root><level value=\"ALL\" /><appender-ref ref=\"Rolling\" /></root></log4net>");
                log4net.Config.XmlConfigurator.Configure(repository, doc.DocumentElement);
                var log = LogManager.GetLogger(typeof(CommLibTest));
                LogHelper.RecodeSystemInfo(log);
                LogHelper.RecodeUnknowError("出错", this, "消息", new Exception("原因"), log);
                string file = LogHelper.GetRollingFileAppenderFilePath();
                // The relative path is resolved against the application base directory.
                Assert.AreEqual(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, part), file);
                // Shutdown closes the appender, so everything is flushed and the file is free to
                // read and delete.
                repository.Shutdown();
                string text = System.IO.File.ReadAllText(file);
                StringAssert.Contains(Environment.MachineName, text);
                StringAssert.Contains("原因", text);
                System.IO.File.Delete(file);
            }
            finally
            {
                repository.ResetConfiguration();
            }
        }

        [Test]
        public void AppConfigReaderReadsEachValueType()
        {
            string config = File("reader.config");
            System.IO.File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings>"
                + "<add key=\"b\" value=\"true\" /><add key=\"d\" value=\"2.5\" /><add key=\"i\" value=\"-3\" /><add key=\"s\" value=\"文字\" />"
                + "<add key=\"t\" value=\"00:01:30\" /><add key=\"u\" value=\"7\" /><add key=\"bad\" value=\"x\" /></appSettings></configuration>");
            var reader = new AppConfigReader(config);
            Assert.IsTrue(reader.GetAppBool("b"));
            Assert.AreEqual(2.5, reader.GetAppDouble("d", 0));
            Assert.AreEqual(-3, reader.GetAppInt("i", 0));
            Assert.AreEqual("文字", reader.GetAppString("s"));
            // "00:01:30" is 90 seconds.
            Assert.AreEqual(TimeSpan.FromSeconds(90), reader.GetAppTimSpan("t", TimeSpan.Zero));
            Assert.AreEqual(7u, reader.GetAppUint("u", 0));
            // A value that does not parse returns the default, as does a missing key.
            Assert.AreEqual(9, reader.GetAppInt("bad", 9));
            Assert.AreEqual(4u, reader.GetAppUint("missing", 4));
        }

        [Test]
        public void PropertiesAreKeptInTheBagAndInTheirXmlFile()
        {
            string file = File("values.xml");
            // A second instance on the same file sees the first one's values, so every set must
            // reach the file at once.
            var values = new XMLValuesCore(file, "Settings");
            values["user"] = "张三";
            values.AddProperty("port", "8080");
            var again = new XMLValuesCore(file, "Settings");
            Assert.AreEqual("张三", again["user"]);
            Assert.AreEqual("8080", again.GetProperty("port"));
            Assert.AreEqual("none", again.GetProperty("missing", "none"));

            var bag = new ValuesCore();
            var changes = new List<string>();
            bag.OnPropertyValueChangedEvent += (s, e) => changes.Add(e.Key + ":" + e.OldValue + ">" + e.NewValue);
            bag["a"] = 1;
            // Setting the same value again must raise no event.
            bag["a"] = 1;
            bag.SetProperty("a", 2);
            var copy = new ValuesCore();
            bag.CopyTo(copy);
            // A new key's old value shows as empty, hence "a:>1".
            CollectionAssert.AreEqual(new[] { "a:>1", "a:1>2" }, changes);
            Assert.AreEqual("2", copy.GetPropertyValue("a"));
            Assert.IsTrue(copy.RemoveProperty("a"));
            Assert.IsFalse(copy.HasValues());
        }

        [Test]
        public void SecurityToolsRoundTripRsaAndAes()
        {
            string key;
            // The XML includes the private key, which decryption needs.
            using (var rsa = new RSACryptoServiceProvider(1024))
                key = rsa.ToXmlString(true);
            string secret = SecurityTools.EncryptByRSA("密码短信", key);
            Assert.AreNotEqual("密码短信", secret);
            Assert.AreEqual("密码短信", SecurityTools.DecrypByRSA(secret, key));

            byte[] aesKey = SecurityTools.GenerateRijndaelKey(), iv = SecurityTools.GenerateRijndaelIV();
            string aes = SecurityTools.EncrypByRijndael("短信内容", aesKey, iv);
            Assert.AreEqual("短信内容", SecurityTools.DecrypByRijndael(aes, aesKey, iv));
            // Decrypting with a different random key must throw.
            Assert.Catch(() => SecurityTools.DecrypByRijndael(aes, SecurityTools.GenerateRijndaelKey(), iv));
            var data = SecurityTools.DecrypSecurityData<DateTime>(SecurityTools.EncrypSecurityData(new DateTime(2026, 1, 2), aesKey, iv), aesKey, iv);
            Assert.AreEqual(new DateTime(2026, 1, 2), data);
        }
    }
}
