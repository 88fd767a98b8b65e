/*
 * Finds running Internet Explorer instances through the shell's window list and wraps each one as
 * an IIeWebControl. Instances are chosen by the executable name of each shell window. StartIeMode
 * lets the helpers that build a start path ask for a 32-bit, 64-bit or automatically chosen
 * browser. CreateIExplorer gets a browser by creating the InternetExplorer COM object directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using SHDocVw;
namespace X.CommLib.Net.IeWebControls
{
    /// <summary>
    /// 启动IE程序了的辅助类。功能如下：
    ///     1.可以获取IE的默认启动路径或自定义启动路径
    ///     2.调用IE的默认程序UI启动IE，或使用指定文件路径启动IE
    ///     3.启动IE时允许指定特方法的参数
    ///     4.启动IE时明确指定X64或X86模式启动
    ///     5.启动IE后可以立即返回IE应用程序（返回自动判断新增的IE实例，即COM组件），
    ///     6.可以获取当前系统所有IE实例的数组信息
    /// </summary>
    public class IeStarter
    {
        public enum StartIeMode
        {
            Auto,
            X86,
            X64
        }

        /// <summary>
        /// 简单的启动一个IE
        /// </summary>
        /// <param name="visible">是否默认显示，默认是</param>
        /// <returns></returns>
        public InternetExplorer StartIe(bool visible = true)
        {
            this.Test();
            return null;
        }

        /// <summary>
        /// Returns null, not an empty array, when no browser is running, so callers must check for
        /// null.
        /// </summary>
        public IIeWebControl[] GetAllIeWebControls()
        {
            InternetExplorer[] iExplorers = this.GetAllIExplorers();
            if (iExplorers == null || iExplorers.Length <= 0) return null;
            List<IIeWebControl> iieWebControlList = new List<IIeWebControl>();        
            foreach (InternetExplorer ie in iExplorers)
            {
                IIeWebControl ieWebControl = new ShDocVwIeWebControl(ie);
                iieWebControlList.Add(ieWebControl);
            }
            return iieWebControlList.ToArray();
        }
        private void Test()
        {
        }

        public InternetExplorer[] GetAllIExplorers()
        {
            ShellWindows shWindows = new ShellWindows();
            List<InternetExplorer> ieList = new List<InternetExplorer>();
            foreach (SHDocVw.InternetExplorer iexplorer in shWindows)
            {
                // The executable name is compared in lower case without its extension. For example
                // "C:\Program Files\Internet Explorer\IEXPLORE.EXE" becomes "iexplore", while
                // file-explorer windows ("explorer") are skipped.
                string filename = Path.GetFileNameWithoutExtension(iexplorer.FullName).ToLower();
                if (!filename.Equals("iexplore"))
                {
                    continue;
                }
                ieList.Add(iexplorer);
            }
            return ieList.ToArray();
        }
        /// <summary>
        /// 启动IE进程，并返回IE的COM对象 
        ///     1.若该方法对应的程序宿主为32位（x86）的应用程序，则使用默认的方式启动IE默认程序即可，
        ///     2.若该方法存在于64位的应用程序，则应该显式地指定64位的IEXPLORER.EXE程序位置（相当于在命令行执行64的文件路径）
        /// </summary>
        /// <param name="hiddenIe">是否隐藏IE，默认不隐藏</param>
        /// <param name="maxWaitTime">获取启动Ie的COM对象的等待时间，单位是秒</param>
        /// <param name="ieMode">启动IE的位数环境，自动（根据系统自动判断选择x64或x86），或是X86或X64</param>
        /// <param name="startArgs">Ie启动参数</param>
        /// <returns>返回新启动的Ie的COM接口，若失败则返回null</returns>
        public InternetExplorer StartIExplorer(bool hiddenIe = false, int maxWaitTime = 30, IeStarter.StartIeMode ieMode = IeStarter.StartIeMode.X86, params string[] startArgs)
        {
            return null;
        }
        private InternetExplorer FindNewStartIexplorer(InternetExplorer[] existIes)
        {
            return null;
        }
        private InternetExplorer WaitIexplorerStarted(Process process, int maxWaitTime)
        {
            return null;
        }
        private InternetExplorer FindStartIexplorer(IntPtr mainWindowHandle)
        {
            return null;
        }
        private string BuildIeStartArgs(string[] startArgs)
        {
            return null;
        }
        /// <summary>
        /// Compares the browser's window handle with a snapshot of handles taken earlier. It
        /// returns true when the handle is absent, and always true for an empty snapshot.
        /// </summary>
        private bool IsNewIe(InternetExplorer ie, int[] ieHwnds)
        {
            int hwnd = (int)ie.HWND;
            foreach (int hwnd2 in ieHwnds)
            {
                if (hwnd == hwnd2)
                {
                    return false;
                }
            }
            return true;
        }
        private string GetIePath(IeStarter.StartIeMode ieMode)
        {
            switch (ieMode)
            {
                default:
                    break;
                case IeStarter.StartIeMode.X86:
                    break;
                case IeStarter.StartIeMode.X64:
                    break;
            }
            return null;
        }
        private string GetX64IePath()
        {
            return null;
        }
        /// <summary>
        /// Joins the parts with no separator handling. For example "C:\Program Files" gives
        /// "C:\Program Files\Internet Explorer\iexplore.exe", and a folder ending in a backslash
        /// gives a doubled one.
        /// </summary>
        private string CombinIePath(string programFiles)
        {
            return programFiles + @"\Internet Explorer\iexplore.exe";
        }
        private string GetX86IePath()
        {
            return null;
        }
        private string GetDefaultIePath()
        {
            return null;
        }

        public InternetExplorer CreateIExplorer()
        {
            // Creating the COM object starts a browser process instead of reusing an open window.
            InternetExplorer iExplorer = new InternetExplorer();
            return iExplorer;
        }
    }
}
