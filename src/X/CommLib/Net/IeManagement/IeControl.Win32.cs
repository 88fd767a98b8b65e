using System;
using System.Runtime.InteropServices;
using System.Text;
using mshtml;
using SelbeDor.Core.Ctrl;

namespace X.CommLib.Net.IeManagement
{
    /// <summary>
    /// The Windows side of the browser control: its window, its cookies, its process, the COM
    /// message filter and the pop-up dialogs it raises.
    /// </summary>
    public partial class IeControl
    {
        /// <summary>
        /// Called on each window of a frame walk (EnumFrames), the window first and then its frames,
        /// with the walk's tag; true when the window is the one looked for, result what was found in it.
        /// </summary>
        public delegate bool EnumFramesFunc(IHTMLWindow2 frame, object tag, out object result);

        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        private static extern bool NativeIsWindow(IntPtr hWnd);

        /// <summary>
        /// Whether the handle is an open window; a zero handle never is.
        /// </summary>
        private static bool IsWindow(IntPtr hWnd)
        {
            return hWnd != IntPtr.Zero && NativeIsWindow(hWnd);
        }

        /// <summary>
        /// Closes the browser's "problem" dialogs (IeCloser runs this in a loop).
        /// </summary>
        internal void PopupWindowsResolver(object param)
        {
            foreach (var dialog in IeCloser.EnumAllPopUpIeDialogs())
                WindowUtils.CloseWindow(dialog.HWnd);
        }

        private static class Win32
        {
            [DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern bool InternetGetCookie(string url, string cookieName, StringBuilder cookieData, ref int size);

            /// <summary>
            /// The cookies the browser holds for url ("a=1; b=2"), or null.
            /// </summary>
            public static string GetCookies(string url)
            {
                var size = 4096;
                var cookies = new StringBuilder(size);
                if (!InternetGetCookie(url, null, cookies, ref size))
                {
                    cookies = new StringBuilder(size);
                    if (!InternetGetCookie(url, null, cookies, ref size)) return null;
                }
                return cookies.ToString();
            }

            /// <summary>
            /// Ends the process of the browser window; a zero handle has none.
            /// </summary>
            public static void KillIeProcess(int ieHandle)
            {
                if (ieHandle == 0) return;
                var process = SystemUtils.GetWindowProcess(new IntPtr(ieHandle));
                if (process != null) process.Kill();
            }
        }

        /// <summary>
        /// Retries the calls the busy browser rejects, instead of failing them (COM's
        /// IOleMessageFilter, registered for the calling STA thread). Windows only.
        /// </summary>
        private class MessageFilter : IOleMessageFilter
        {
            [DllImport("ole32.dll")]
            private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

            public static void Register()
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
                IOleMessageFilter oldFilter;
                CoRegisterMessageFilter(new MessageFilter(), out oldFilter);
            }

            int IOleMessageFilter.HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
            {
                return 0; // SERVERCALL_ISHANDLED
            }

            int IOleMessageFilter.RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
            {
                return dwRejectType == 2 ? 99 : -1; // SERVERCALL_RETRYLATER: retry in 99 ms
            }

            int IOleMessageFilter.MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
            {
                return 2; // PENDINGMSG_WAITDEFPROCESS
            }
        }

        [ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IOleMessageFilter
        {
            [PreserveSig]
            int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);

            [PreserveSig]
            int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);

            [PreserveSig]
            int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
        }
    }
}
