/*
 * Runs a background thread that asks an IeControl to resolve its popup windows every 80 ms for the
 * life of the process. It also lists top-level windows that look like IE problem dialogs by their
 * title prefix.
 */
using ManagedWinapi.Windows;
using System;
using System.Collections.Generic;
using System.Threading;

namespace X.CommLib.Net.IeManagement
{
    /// <summary>
    /// 用於關IE的秘密武器
    /// </summary>
    internal class IeCloser
    {
        #region close popup dialogs to run quietly

        static object _closePupupDlogLocker = new object();

        internal static IEnumerable<SystemWindow> EnumAllPopUpIeDialogs()
        {
            // && binds tighter than ||, so the IEXPLORE process test applies only to the second
            // title prefix; a title starting with the first prefix matches from any process.
            return Array.FindAll(
                SystemWindow.AllToplevelWindows,
                q => q.Title.IndexOf("第三方浏览器的问题") == 0 || q.Title.IndexOf("問題") == 0 && string.Equals(q.Process.ProcessName, "IEXPLORE", StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        static void CloseIeThread(object param)
        {
            while (true)
            {
                // The static lock serialises resolver calls from every thread CloseIe has started.
                lock (_closePupupDlogLocker)
                {
                    var ieControl = (IeControl) param;
                    ieControl.PopupWindowsResolver(null);
                }

                Thread.Sleep(80);
            }
        }

        public void CloseIe(IeControl ieControl)
        {
            Thread t = new Thread(CloseIeThread);
            t.IsBackground = true;
            t.Start(ieControl);
        }
    }
}
