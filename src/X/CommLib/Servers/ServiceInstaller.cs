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
                return null;
            }
 
        }
       
        private static string FrameworkPath {

             get
            {
                return null;
            }
          
        }

        /// <summary>
        /// 无弹出形式安装指定路径的服务
        /// </summary>
        /// <param name="path"></param>
        public static void InstallService(string path)
        {
        }

        /// <summary>
        /// 通过DOS控制台，注册指定DLL文件
        /// </summary>
        /// <param name="path"></param>
        public static void Regsvr32Dll(string path)
        {
        }

        /// <summary>
        /// 无弹出形式卸载指定路径的服务
        /// </summary>
        /// <param name="path"></param>
        public static void UnInstallService(string path)
        {
        }

        /// <summary>
        /// 通过DOS执行命令
        /// </summary>
        /// <param name="cmdLine"></param>
        private static void RunCmd(string exePath, string cmdLine)
        {
        }
    }
}
