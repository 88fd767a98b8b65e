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
