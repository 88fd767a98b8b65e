using System;
using System.Linq;
using SelbeDor.Core.Ctrl;

namespace X.CommLib.IO
{
    /// <summary>
    /// The supply dialog of the seller's desktop program, which re-posts a product by hand when the
    /// site answers that it is asked too often.
    /// </summary>
    public class GViewSupplyDiglog
    {
        public static readonly GViewSupplyDiglog Instance = new GViewSupplyDiglog();

        public const string ProcessName = "GView";

        public const string Title = "供应信息";

        /// <summary>
        /// The dialog's window, or IntPtr.Zero while the desktop program is not running.
        /// </summary>
        public IntPtr FormHandle
        {
            get { return SystemUtils.GetProcessesByName(ProcessName).Any() ? WindowUtils.FindWindow(Title) : IntPtr.Zero; }
        }
    }

    /// <summary>
    /// The window the supply steps are sent to.
    /// </summary>
    public class UIChilkat
    {
        public static readonly UIChilkat Instance = new UIChilkat();

        public IntPtr ChildWindow { get; private set; }

        public bool SetChildWindow(IntPtr handle)
        {
            ChildWindow = handle;
            return handle != IntPtr.Zero;
        }
    }

    public static class SupplyWindow
    {
        /// <summary>
        /// Types the product id into the dialog's id box, presses its re-post button (skipping the
        /// category check when ignoreCheck), and waits up to timeout ms for the dialog to answer.
        /// </summary>
        public static bool RepostProductIgnoreCheck(string id, int timeout, bool ignoreCheck)
        {
            var window = UIChilkat.Instance.ChildWindow;
            var idBox = WindowUtils.FindWindowsWithClassText(window, "Edit", string.Empty).FirstOrDefault();
            var button = WindowUtils.FindWindowsWithClassText(window, "Button", ignoreCheck ? "直接重发" : "重发").FirstOrDefault();
            if (idBox == IntPtr.Zero || button == IntPtr.Zero)
                return false;

            SelbeDor.Win32.WinApi.SendMessage(idBox, (int)SelbeDor.Win32.WinMsg.WM_SETTEXT, IntPtr.Zero, id);
            WindowUtils.ClickWindow(button);
            var end = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < end)
            {
                if (WindowUtils.FindWindowsWithClassText(window, "Static", "重发成功").Any())
                    return true;
                System.Threading.Thread.Sleep(200);
            }
            return false;
        }
    }
}
