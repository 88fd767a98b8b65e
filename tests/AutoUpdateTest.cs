using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using SelbeDor.AutoUpdate;
using SelbeDor.UI;

namespace AliBee.Tests
{
    /// <summary>
    /// The last test shows a Windows Forms window, which needs a single-threaded apartment.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class AutoUpdateTest
    {
        private string _server, _app, _cache;

        [SetUp]
        public void Folders()
        {
            // A fresh GUID-named root per test keeps runs from seeing files another test left. The
            // cache folder is not created here; the first run's download must make it.
            string root = Path.Combine(TestSetup.Dir, "update-" + Guid.NewGuid().ToString("N"));
            _server = Path.Combine(root, "server");
            _app = Path.Combine(root, "app");
            _cache = Path.Combine(root, "cache");
            Directory.CreateDirectory(_server);
            Directory.CreateDirectory(_app);
        }

        /// <summary>
        /// Runs one update and returns every message once the end message or an exception arrives.
        /// It fails if neither comes within 30 seconds.
        /// </summary>
        private List<string> Run(int port)
        {
            var messages = new List<string>();
            var client = new AutoUpdateClient { Server = "localhost", Port = port, ServiceName = "AutoUpdate", ApplicationPath = _app, CachePath = _cache, ZipTransfer = true };
            // Start returns before the update ends and events arrive on other threads, hence the
            // wait and the locks.
            var done = new ManualResetEvent(false);
            // The run's last message follows its end.
            client.ProcessMessage += (s, e) => { lock (messages) messages.Add(e.Text); if (e.Text.Contains("自动更新功能结束")) done.Set(); };
            // An exception also releases the wait, so a failed run returns its message at once
            // instead of timing out.
            client.UpdateException += (s, e) => { lock (messages) messages.Add("Exception: " + e.Exception.Message); done.Set(); };
            // NUnit's own call context stays out of the Remoting calls, as in the client program.
            using (ExecutionContext.SuppressFlow())
                client.Start();
            Assert.IsTrue(done.WaitOne(30000), "the update ends");
            return messages;
        }

        [Test]
        public void ClientDownloadsTheChangedAndMissingFilesFromTheServer()
        {
            // same.zip matches the app copy, changed.zip differs and missing.zip is absent, so
            // only the last two and sub/d.zip should be fetched.
            File.WriteAllText(Path.Combine(_server, "same.zip"), "same");
            File.WriteAllText(Path.Combine(_server, "changed.zip"), "new content");
            File.WriteAllText(Path.Combine(_server, "missing.zip"), "missing");
            File.WriteAllText(Path.Combine(_app, "same.zip"), "same");
            File.WriteAllText(Path.Combine(_app, "changed.zip"), "old content");
            Directory.CreateDirectory(Path.Combine(_server, "sub"));
            File.WriteAllText(Path.Combine(_server, "sub", "d.zip"), "in a subfolder");
            // Fixed port 18301; the finally unregisters the channel so the next test can bind it
            // again.
            IChannel channel = AutoUpdateServer.Serve(18301, _server, "AutoUpdate");
            try
            {
                var first = Run(18301);
                // GetFiles lists only the top level, so the subfolder file is checked on its own.
                CollectionAssert.AreEquivalent(new[] { "changed.zip", "missing.zip" }, Directory.GetFiles(_cache).Select(Path.GetFileName).ToArray());
                Assert.AreEqual("new content", File.ReadAllText(Path.Combine(_cache, "changed.zip")));
                Assert.AreEqual("in a subfolder", File.ReadAllText(Path.Combine(_cache, "sub", "d.zip")));
                // File names follow the heading, each indented by four spaces.
                CollectionAssert.IsSubsetOf(new[] { "出现如下文件的更新:", "    changed.zip", "    missing.zip" }, first);
                // The flag name comes from a protected method through the subclass; a flag in any
                // machine-scope isolated store counts.
                string flag = new ComparingClient().FlagName;
                var stores = IsolatedStorageFile.GetEnumerator(IsolatedStorageScope.Machine);
                bool flagged = false;
                while (stores.MoveNext())
                    flagged |= ((IsolatedStorageFile)stores.Current).GetFileNames(flag).Length > 0;
                Assert.IsTrue(flagged, "the update flag");

                // The app folder still differs from the server, but the cache already holds the
                // files, so no update-start message may appear.
                var second = Run(18301);
                Assert.IsFalse(second.Any(m => m.StartsWith("开始更新文件到")), "the cache already holds them");
                // Copying the cache into the app folder under the same relative paths makes the
                // app match the server. For example, ".../cache/sub/d.zip" becomes "sub/d.zip" by
                // cutting the cache root and one separator.
                Directory.CreateDirectory(Path.Combine(_app, "sub"));
                foreach (string file in Directory.GetFiles(_cache, "*", SearchOption.AllDirectories))
                    File.Copy(file, Path.Combine(_app, file.Substring(_cache.Length + 1)), true);
                CollectionAssert.Contains(Run(18301), "没有出现文件更新.");
            }
            finally
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }

        /// <summary>
        /// Exposes protected members of the client to the tests.
        /// </summary>
        private class ComparingClient : AutoUpdateClient
        {
            public string FlagName
            {
                get { return GetUpdateFlagFileName(); }
            }

            public void Download(string fileName, IAutoUpdate server)
            {
                DownloadFileToCache(fileName, server);
            }
        }

        /// <summary>
        /// A server whose connection drops at the first piece of a file.
        /// </summary>
        private class DroppingServer : IAutoUpdate
        {
            /// <summary>
            /// Every piece request fails, so a download fails on its first read.
            /// </summary>
            public byte[] GetFileContent(string fileName, int offset, int count) { throw new IOException("dropped"); }
            public byte[] DownloadFile(string fileName, bool zipTrans) { throw new NotSupportedException(); }
            public UpdateFileInfoCollection GetFileInfoCollection() { throw new NotSupportedException(); }
            public string GetMarshalObjectUrl() { throw new NotSupportedException(); }
            public UpdateFileInfoCollection GetFileInfoList(string osVersion) { throw new NotSupportedException(); }
            public void SetServerURI(string url) { }
        }

        [Test]
        public void ADownloadThatFailsIsNotReportedDone()
        {
            var messages = new List<string>();
            var client = new ComparingClient { CachePath = _cache };
            client.ProcessMessage += (s, e) => messages.Add(e.Text);
            // The IOException must reach the caller, and no success message may have been raised
            // before it.
            Assert.Throws<IOException>(() => client.Download("a.zip", new DroppingServer()));
            Assert.IsFalse(messages.Any(m => m.Contains("成功更新到本地")));
        }

        /// <summary>
        /// Replaces argument parsing with a fixed dictionary. It is static so it can be set before
        /// the form is created.
        /// </summary>
        private class ArgumentsForm : FormAutoUpdateClient
        {
            internal static Dictionary<string, string> Arguments;

            protected override Dictionary<string, string> BuildParamDictionary()
            {
                return Arguments;
            }
        }

        [Test]
        public void WindowShowsTheConnectionErrorWhereNoServerListens()
        {
            // Nothing listens on port 18302, so the connection is refused.
            ArgumentsForm.Arguments = new Dictionary<string, string> { { "SA", "localhost" }, { "SP", "18302" }, { "SN", "AutoUpdate" }, { "AP", _app }, { "CP", _cache } };
            using (var form = new ArgumentsForm())
            {
                form.Show();
                // lvProcessInfo is private and read by reflection, so renaming that field breaks
                // this test.
                var list = (SortListView)typeof(FormAutoUpdateClient).GetField("lvProcessInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                SendingTest.WaitFor(() => list.Items.Cast<ListViewItem>().Any(i => i.Text.StartsWith("Exception:")));
                // The refused connection must be the last line the window shows.
                StringAssert.Contains("refused", list.Items.Cast<ListViewItem>().Last().Text);
            }
        }
    }
}
