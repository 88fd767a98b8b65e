/*
 * Installs or uninstalls services with the InstallUtil.exe found in the running .NET Framework
 * folder, and registers DLLs with regsvr32. Each tool runs as a hidden child process, and the
 * caller blocks until it exits. Paths are quoted so spaces survive; the child's exit code and
 * output are not inspected.
 */
using Microsoft.Win32;



namespace X.CommLib.Servers
{
    /// <summary>
    /// Windows服务安装器
    /// </summary>
    public static class ServiceInstaller
    {
  

        private static string InstallUtilPath { 
            get
            {
                // The InstallUtil.exe is the one for the running runtime, so its bitness matches
                // this process.
                return System.IO.Path.Combine(FrameworkPath, "InstallUtil.exe");
            }
 
        }
       
        private static string FrameworkPath {

             get
            {
                // The folder of the .NET Framework that runs this program.
                return System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
            }
          
        }

        /// <summary>
        /// 无弹出形式安装指定路径的服务
        /// </summary>
        /// <param name="path"></param>
        public static void InstallService(string path)
        {
            // /LogToConsole=false keeps InstallUtil from writing its log to the console.
            RunCmd(InstallUtilPath, string.Format("/LogToConsole=false \"{0}\"", path));
        }

        /// <summary>
        /// 通过DOS控制台，注册指定DLL文件
        /// </summary>
        /// <param name="path"></param>
        public static void Regsvr32Dll(string path)
        {
            // /s stops regsvr32 from showing its result dialog.
            RunCmd("regsvr32", string.Format("/s \"{0}\"", path));
        }

        /// <summary>
        /// 无弹出形式卸载指定路径的服务
        /// </summary>
        /// <param name="path"></param>
        public static void UnInstallService(string path)
        {
            RunCmd(InstallUtilPath, string.Format("/u /LogToConsole=false \"{0}\"", path));
        }

        /// <summary>
        /// 通过DOS执行命令
        /// </summary>
        /// <param name="cmdLine"></param>
        private static void RunCmd(string exePath, string cmdLine)
        {
            // UseShellExecute must be false for CreateNoWindow to take effect.
            var startInfo = new System.Diagnostics.ProcessStartInfo(exePath, cmdLine)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            };
            using (var process = System.Diagnostics.Process.Start(startInfo))
            {
                // Waits with no time-out, so a tool that hangs blocks the caller.
                process.WaitForExit();
            }
        }
    }
}
