/*
 * Drives an Internet Explorer browser: navigation with optional frame, POST body and headers, the
 * page's MSHTML window and documents, script execution, child window handles, and navigation plus
 * log events.
 */
using System;
using mshtml;
using X.CommLib.Logs;

namespace X.CommLib.Net.IeWebControls
{
    public interface IIeWebControl : IWorkLoggingInterface
    {
        event IeWebNavigateEventHandler OnIeWebControlNavigateEvent;

        IHTMLWindow2 HtmlWindow { get; }

        IHTMLDocument3 HtmlDocument3 { get; }

        IHTMLDocument2 HtmlDocument2 { get; }

        bool? Visible { get; set; }

        void Navigate(Uri uri, ShDocVwIeWebControl.NaviagteFlage flages = ShDocVwIeWebControl.NaviagteFlage.Default, string targetFrameName = "", byte[] postData = null, string[] headers = null);

        IntPtr[] FindFlashWindowHandles();

        IntPtr[] FindSubWindowHandles(string className);

        void Close();

        object ExecJsScript(string script);
    }
}
