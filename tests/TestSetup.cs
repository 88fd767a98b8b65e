using System;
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
