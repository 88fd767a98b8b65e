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
        public void MainBeginsTheTrialAndOpensTheMainWindowWithItsScreens()
        {
            FormMain shown = null;
            int screens = 0;
            string title = null;
            bool notice = false;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                shown = Application.OpenForms.OfType<FormMain>().First();
                screens = shown.Screens.TabCount;
                title = shown.Text;
                notice = Application.OpenForms.OfType<LicenseChangeNoticeForm>().Any();
                shown.Close();
            };
            timer.Start();
            Program.Main();
            Assert.IsNotNull(shown);
            Assert.IsTrue(screens > 0, "tabs");
            Assert.IsTrue(shown.IsDisposed, "disposed");
            Assert.AreEqual("营销助手 (试用版，剩余 15 天)", title);
            Assert.IsTrue(notice, "the new licence is told");
            Assert.IsTrue(File.Exists(AccessContain.StoreDiskFileName));
        }
    }
}
