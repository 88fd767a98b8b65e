using System;
using System.Diagnostics;
using System.IO;

namespace X.CommLib.Ctrl
{
    public static class Context
    {
        /// <summary>
        /// The program's data folder, Datas beside it.
        /// </summary>
        public static string DataDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datas"); }
        }

        public static string AliBaBaLoginUserName { get; set; }

        public static string AliBaBaLoginPassword { get; set; }

        /// <summary>
        /// How long (ms) a page's Flash parts take to show; the waits between page checks add it.
        /// </summary>
        public static int FlashDelay { get; set; } = 500;

        public static class Net
        {
            /// <summary>
            /// How long (s) a site step may take before it counts as failed.
            /// </summary>
            public static int TimeOut { get; set; } = 60;
        }
    }

    public class TimeCounter
    {
        private readonly Stopwatch _watch = new Stopwatch();

        public void Start()
        {
            _watch.Restart();
        }

        /// <summary>
        /// Prints the time since Start.
        /// </summary>
        public void End()
        {
            _watch.Stop();
            console.print("用时:" + _watch.Elapsed);
        }
    }

    public static class console
    {
        public static void print(string text)
        {
            Console.WriteLine(text);
        }

        public static void printExceptionMessage(Exception error)
        {
            if (error != null) Console.WriteLine(error.Message);
        }
    }
}
