/*
 * Holds the settings of a Windows shortcut (.lnk) and reads or writes them through the Windows
 * Script Host shell COM object. The constructor or OpenShortcut fills five fields, the properties
 * let callers change them, and Save writes them all to the file at FilePath. OpenShortcut replaces
 * every field, including the file path, so a following Save writes back to the file that was
 * opened.
 */
using System;
using IWshRuntimeLibrary;
using System.Reflection;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// 提供生成快捷方式的方法
    /// </summary>
    public class Shortcut
    {
   
        /// <summary>
        /// Where the .lnk file is written. Save uses only this field, so changing FilePath before
        /// saving writes a copy elsewhere and leaves the old file as it is.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Target of the shortcut. Save also takes the icon's folder from this path.
        /// </summary>
        private string appPath;
        private string workDir;
        private string param;
        private string description;
        /// <summary>
        /// 初始化Shortcut类的新实例
        /// </summary>
        /// <param name="filePath">快捷方式保存位置</param>
        /// <param name="appPath">快捷方式中指向的文件路径</param>
        /// <param name="workDir">文件启动时的上下文路径</param>
        /// <param name="param">启动时附带参数</param>
        /// <param name="description">描述信息</param>
        public Shortcut(string filePath, string appPath, string workDir = "", string param = "", string description = "")
        {


            this.filePath = filePath;
            this.appPath = appPath;
            this.workDir = workDir;
            this.param = param;
            this.description = description;
        }
        /// <summary>
        /// 快捷方式保存位置
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        /// <summary>
        /// 快捷方式中应用程序位置
        /// </summary>
        public string AppPath
        {
            get { return appPath; }
            set { appPath = value; }
        }
        /// <summary>
        /// 执行程序时默认的工作路径
        /// </summary>
        public string WorkDir
        {
            get { return workDir; }
            set { workDir = value; }
        }
        /// <summary>
        /// 与指向文件启动时的参数
        /// </summary>
        public string Param
        {
            get { return param; }
            set { param = value; }
        }
        /// <summary>
        /// 快捷方式的描述
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// 打开指定快捷方式文件
        /// </summary>
        /// <param name="filePath">快捷方式文件路径</param>
        public void OpenShortcut(string filePath)
        {
            WshShell shell = new WshShellClass();
            // CreateShortcut gives a shortcut object with the settings of an existing .lnk file.
            // Nothing is written to disk here.
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(filePath);

            // Every field is overwritten, so values set earlier through the properties are lost.
            this.filePath = filePath;
            this.appPath = shortcut.TargetPath;
            this.workDir = shortcut.WorkingDirectory;
            this.param = shortcut.Arguments;
            this.description = shortcut.Description;
        }
        /// <summary>
        /// 更改快捷方式后保存文件
        /// </summary>
        public void Save()
        {
            WshShell shell = new WshShellClass();
            // A shortcut object is built for the path, and its properties are then overwritten.
            // The file is created or replaced only by the Save call at the end.
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(this.filePath);
            Uri uri = new Uri(this.appPath);

            shortcut.TargetPath = appPath;
            shortcut.WorkingDirectory = this.workDir;
            shortcut.Arguments = this.param;
            shortcut.Description = this.description;
            // The icon file sits in the target's folder and is named NameExtractor.AssemblyName
            // plus ".exe". For "c:\self.exe", LastIndexOf finds index 2, so the prefix is "c:\".
            // With no backslash, -1 + 1 gives 0 and the prefix is empty.
            shortcut.IconLocation = appPath.Substring(0, appPath.LastIndexOf("\\") + 1) + NameExtractor.AssemblyName +".exe";

            shortcut.Save();
        }
        /// <summary>
        /// 创建快捷方式
        /// </summary>
        private static void CreateShortcuts()
        {
        }

        static void test()
        {
            var ant = new Shortcut(@"a.lnk", @"c:\self.exe");
            ant.Save();
        }

       
    }
}
