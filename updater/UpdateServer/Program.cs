using System;
using System.Threading;

namespace SelbeDor.AutoUpdate
{
    /// <summary>
    /// The update server's start: serves the folder on the port under the service name
    /// (AutoUpdate by default) until it is stopped.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string service = args.Length > 2 ? args[2] : "AutoUpdate";
            AutoUpdateServer.Serve(int.Parse(args[0]), args[1], service);
            Console.WriteLine("AutoUpdateServer: http://localhost:{0}/{1}/ serves {2}", args[0], service, args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
