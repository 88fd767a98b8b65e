using System.IO;
using System.Linq;
using System.Windows.Forms;
using AliBee.Update;
using NUnit.Framework;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class StartTest
    {
        [Test]
        public void MainOpensTheMainWindowWithItsScreensAndMakesNoLicence()
        {
            var toucan = TestSetup.StartStub("toucan_server.py", "--port 18267 --admin-token secret");
            Properties.Settings.Default["AliBee_Toucan_TenantSystem_UserService"] = "http://127.0.0.1:18267/usersrv/UserService.asmx";
            FormMain shown = null;
            int screens = 0;
            string title = null, pieces = null;
            bool notice = false;
            // A Windows Forms timer ticks on the UI thread inside the message loop that
            // Program.Main runs. It stops itself first so the checks run only once.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                shown = Application.OpenForms.OfType<FormMain>().First();
                screens = shown.Screens.TabCount;
                title = shown.Text;
                notice = Application.OpenForms.OfType<LicenseChangeNoticeForm>().Any();
                // The licence tab is selected before its label is read.
                shown.Screens.SelectedTab = TestSetup.Field<TabPage>(shown, "tpSmsLicence");
                pieces = TestSetup.Field<Label>(TestSetup.Field<UCSMSLicViewer>(shown, "ucSmsLicViewer"), "lbCount").Text;
                // Closing the main window ends Program.Main, which otherwise would not return.
                shown.Close();
            };
            timer.Start();
            try
            {
                Program.Main();
            }
            finally
            {
                // Killed even if Main throws, so the port is free for the next run.
                toucan.Kill();
            }
            Assert.IsNotNull(shown);
            Assert.IsTrue(screens > 0, "tabs");
            Assert.IsTrue(shown.IsDisposed, "disposed");
            Assert.AreEqual("营销助手", title);
            Assert.IsFalse(notice);
            // Starting the program must not write a licence file.
            Assert.IsFalse(File.Exists(AccessContain.StoreDiskFileName), "the start makes no licence");
            Assert.IsFalse(AccessContain.TryVersion || AccessContain.TryWangMarketing, "without a licence the checks refuse");
            Assert.AreEqual("剩余短信：0 条", pieces, "the licence tab opened first");
        }
    }
}
