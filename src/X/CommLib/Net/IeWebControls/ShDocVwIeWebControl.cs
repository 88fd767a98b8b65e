using System;
using System.Linq;
using mshtml;
using SHDocVw;

namespace X.CommLib.Net.IeWebControls
{
    public delegate void IeWebNavigateEventHandler(object sender, IeWebNavigateEventArgs e);

    /// <summary>
    /// A browser control over an Internet Explorer window (SHDocVw), reporting its navigations as
    /// IeWebNavigateEventArgs.
    /// </summary>
    public class ShDocVwIeWebControl : IeWebControl
    {
        /// <summary>
        /// The flags of InternetExplorer.Navigate (BrowserNavConstants).
        /// </summary>
        [Flags]
        public enum NaviagteFlage
        {
            /// <summary>
            /// Values are passed to Navigate as they are, so each must equal its
            /// BrowserNavConstants value.
            /// </summary>
            Default = 0,
            OpenInNewWindow = 0x1,
            NoHistory = 0x2,
            NoReadFromCache = 0x4,
            NoWriteToCache = 0x8,
        }

        private readonly InternetExplorer _internetExplorer;

        public ShDocVwIeWebControl(InternetExplorer internetExplorer)
        {
            _internetExplorer = internetExplorer;
            // A url that is not a string is reported as null.
            _internetExplorer.BeforeNavigate2 += (object pDisp, ref object url, ref object flags, ref object frame, ref object post, ref object headers, ref bool cancel) =>
                SendIeWebNavigateEvent(IeWebNavigateEventArgs.NavigateType.BeforeNavigate, url as string, "开始导航");
            _internetExplorer.NavigateComplete2 += (object pDisp, ref object url) =>
                SendIeWebNavigateEvent(IeWebNavigateEventArgs.NavigateType.NavigateComplete, url as string, "导航完成");
            _internetExplorer.DocumentComplete += (object pDisp, ref object url) =>
                SendIeWebNavigateEvent(IeWebNavigateEventArgs.NavigateType.DocumentComplete, url as string, "文档完成");
            _internetExplorer.NavigateError += (object pDisp, ref object url, ref object frame, ref object status, ref bool cancel) =>
                SendIeWebNavigateEvent(IeWebNavigateEventArgs.NavigateType.NavigateError, url as string, "导航错误:" + status);
            // The address reported on quit is read from LocationURL.
            _internetExplorer.OnQuit += () => SendIeWebNavigateEvent(IeWebNavigateEventArgs.NavigateType.Quit, _internetExplorer.LocationURL, "浏览器已关闭");
        }

        protected override IntPtr WinHandle
        {
            get { return new IntPtr(_internetExplorer.HWND); }
        }

        public override IHTMLWindow2 HtmlWindow
        {
            get
            {
                var document = _internetExplorer.Document as IHTMLDocument2;
                // Without a document, or with one that is not HTML, there is no window and null is
                // returned.
                return document == null ? null : document.parentWindow;
            }
        }

        public override bool? Visible
        {
            get { return _internetExplorer.Visible; }
            // Null hides the window.
            set { _internetExplorer.Visible = value ?? false; }
        }

        public override void Close()
        {
            // Kills the whole process that owns the window, so every window of that process closes
            // with it.
            var process = SelbeDor.Core.Ctrl.SystemUtils.GetWindowProcess(WinHandle);
            if (WinHandle != IntPtr.Zero && process != null) process.Kill();
        }

        public override void Navigate(Uri uri, NaviagteFlage flages = NaviagteFlage.Default, string targetFrameName = "", byte[] postData = null, string[] headers = null)
        {
            // The browser's Navigate takes every argument by ref as object, hence the boxed
            // locals.
            object flags = (int)flages;
            object frame = targetFrameName;
            object post = postData;
            // Each header ends with CRLF, e.g. {"A: 1", "B: 2"} gives "A: 1\r\nB: 2\r\n". Null
            // headers pass null.
            object header = headers == null ? null : string.Concat(headers.Select(h => h + "\r\n"));
            _internetExplorer.Navigate(uri.AbsoluteUri, ref flags, ref frame, ref post, ref header);
        }

        /// <summary>
        /// Runs the script in the page's window; null without a page.
        /// </summary>
        public override object ExecJsScript(string script)
        {
            var window = HtmlWindow;
            return window == null ? null : window.execScript(script, "JavaScript");
        }
    }
}
