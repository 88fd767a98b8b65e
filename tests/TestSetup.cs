using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using NUnit.Framework;

namespace AliBee.Tests
{
    /// <summary>
    /// The program's own database goes to a folder of the test run, not the program's folder.
    /// </summary>
    [SetUpFixture]
    public class TestSetup
    {
        internal static string Dir;

        /// <summary>
        /// A private field of a control, as the tests drive the screens through them.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Starts a stand-in of stubs/ and waits until it listens.
        /// </summary>
        internal static Process StartStub(string script, string args)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", script)))
                dir = dir.Parent;
            var stub = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir.FullName, "stubs", script) + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            stub.StandardOutput.ReadLine();
            return stub;
        }

        [SetUp]
        public void SetUp()
        {
            Dir = Path.Combine(Path.GetTempPath(), "alibee-run-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            AliBeeGlobal.CenterDbFileName = Path.Combine(Dir, "Center.db");
            AliBeeGlobal.SmsDbFileName = Path.Combine(Dir, "SMS.db");
            AliBee.Update.AccessContain.StoreDiskFileName = Path.Combine(Dir, "licence");
        }

        [TearDown]
        public void TearDown()
        {
            AliBeeGlobal.CenterDb.Close();
            Directory.Delete(Dir, true);
        }
    }
}
