using System.Windows.Forms;
using NUnit.Framework;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class StartTest
    {
        [Test]
        public void MainOpensTheMainWindowWithItsScreens()
        {
            FormMain shown = null;
            int screens = 0;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                shown = Application.OpenForms[0] as FormMain;
                screens = shown.Screens.TabCount;
                Application.OpenForms[0].Close();
            };
            timer.Start();
            Program.Main();
            Assert.IsNotNull(shown);
            Assert.IsTrue(screens > 0, "tabs");
            Assert.IsTrue(shown.IsDisposed, "disposed");
        }
    }
}
