// Stands in for the SHDocVw interop assembly (Internet Explorer's automation object and the shell's
// window list), which these machines lack; Internet Explorer is not rebuilt. A navigation fetches
// the address over HTTP (no page engine, the document stays empty) and raises the browser's events
// with the address: BeforeNavigate2, then NavigateComplete2 and DocumentComplete, or NavigateError
// with the HTTP status when the address cannot be read. The shell lists no browser windows.
using System;
using System.Collections;
using System.Net;

namespace SHDocVw
{
    public enum tagREADYSTATE
    {
        READYSTATE_UNINITIALIZED = 0,
        READYSTATE_LOADING = 1,
        READYSTATE_LOADED = 2,
        READYSTATE_INTERACTIVE = 3,
        READYSTATE_COMPLETE = 4,
    }

    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object pDisp, ref object URL);

    public delegate void DWebBrowserEvents2_NewWindow3EventHandler(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl);

    public delegate void DWebBrowserEvents2_OnQuitEventHandler();

    public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object pDisp, ref object URL, ref object Frame, ref object StatusCode, ref bool Cancel);

    public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object pDisp, ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers, ref bool Cancel);

    public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object pDisp, ref object URL);

    public delegate void DWebBrowserEvents2_WindowClosingEventHandler(bool IsChildWindow, ref bool Cancel);

    public class InternetExplorer
    {
        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
#pragma warning disable 67 // a new window, a quit and a closing never happen here
        public event DWebBrowserEvents2_NewWindow3EventHandler NewWindow3;
        public event DWebBrowserEvents2_OnQuitEventHandler OnQuit;
        public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;
        public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
        public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;
        public event DWebBrowserEvents2_WindowClosingEventHandler WindowClosing;
#pragma warning restore 67

        public int HWND { get; private set; }

        public bool RegisterAsDropTarget { get; set; }

        public bool FullScreen { get; set; }

        public bool Visible { get; set; }

        public string LocationURL { get; private set; }

        public object Document { get; private set; }

        public bool Busy { get; private set; }

        public tagREADYSTATE ReadyState { get; private set; } = tagREADYSTATE.READYSTATE_COMPLETE;

        public string Name { get { return "Internet Explorer"; } }

        public string FullName { get { return "iexplore.exe"; } }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            object url = URL;
            var cancel = false;
            BeforeNavigate2?.Invoke(this, ref url, ref Flags, ref TargetFrameName, ref PostData, ref Headers, ref cancel);
            if (cancel) return;
            Busy = true;
            ReadyState = tagREADYSTATE.READYSTATE_LOADING;
            var status = Fetch(URL);
            LocationURL = URL;
            Busy = false;
            ReadyState = tagREADYSTATE.READYSTATE_COMPLETE;
            if (status != null)
            {
                object frame = null, code = status;
                NavigateError?.Invoke(this, ref url, ref frame, ref code, ref cancel);
                return;
            }
            NavigateComplete2?.Invoke(this, ref url);
            DocumentComplete?.Invoke(this, ref url);
        }

        /// <summary>
        /// Null when the address answers; else its HTTP status, or -1 when nothing answers.
        /// </summary>
        internal static object Fetch(string url)
        {
            try
            {
                var request = WebRequest.Create(url);
                request.Timeout = 10000;
                using (request.GetResponse())
                    return null;
            }
            catch (WebException e)
            {
                var response = e.Response as HttpWebResponse;
                return response == null ? -1 : (int)response.StatusCode;
            }
        }
    }

    /// <summary>
    /// The shell's open browser windows: none here.
    /// </summary>
    public class ShellWindows : IEnumerable
    {
        public int Count { get { return 0; } }

        public object Item(object index)
        {
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return new object[0].GetEnumerator();
        }
    }
}
