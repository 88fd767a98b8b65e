using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AliBee.Update;

[assembly: InternalsVisibleTo("Tests")]

namespace AliBee
{
    public static class Program
    {
        /// <summary>
        /// The company store is SQLite where no Jet (Access) engine is installed, as on these machines.
        /// </summary>
        public static bool UseSqlite = true;

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FormMain form = CreateMainWindow();
            if (form != null)
                Application.Run(form);
        }

        /// <summary>
        /// The main window, behind the licence: a first run begins the trial, and a trial that is
        /// over (or a licence file that cannot be read) opens no window.
        /// </summary>
        public static FormMain CreateMainWindow()
        {
            if (!log4net.LogManager.GetRepository().Configured)
                log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
            bool changed = false;
            if (!AccessContain.LoadFromDisk() && AccessContain.IsFirstRun)
            {
                AccessContain.License = AliBeeLicense.NewTrial();
                AccessContain.SaveToDisk();
                changed = true;
            }
            if (!AccessContain.TryVersion)
            {
                MessageBox.Show("试用期已结束，请购买正式版。", "营销助手");
                return null;
            }
            int days;
            GlobalContain.SharedData.CheckActivateCount(AliBeeActivateType.TryVersion, out days);
            var form = new FormMain();
            form.Title = string.Format("营销助手 (试用版，剩余 {0} 天)", days);
            if (changed)
                form.Shown += (s, e) => new LicenseChangeNoticeForm().Show(form);
            return form;
        }
    }
}
