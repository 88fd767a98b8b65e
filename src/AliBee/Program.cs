using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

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

        public static FormMain CreateMainWindow()
        {
            return new FormMain();
        }
    }
}
