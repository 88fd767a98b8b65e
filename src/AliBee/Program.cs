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
            Application.Run(CreateMainWindow());
        }

        /// <summary>
        /// The main window, with the licence in the program's folder loaded: without one (or with
        /// one that cannot be read) the licence in use activates nothing, and the checks refuse.
        /// </summary>
        public static FormMain CreateMainWindow()
        {
            if (!log4net.LogManager.GetRepository().Configured)
                log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
            AccessContain.LoadFromDisk();
            return new FormMain();
        }
    }
}
