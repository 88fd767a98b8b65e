using System;
using System.Windows.Forms;
using SelbeDor.UI;

namespace SelbeDor.AutoUpdate
{
    /// <summary>
    /// The update client's start: its window reads the server and folders from the command line.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new FormAutoUpdateClient());
        }
    }
}
