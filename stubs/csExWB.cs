// Stands in for the csExWB web browser control (an ActiveX wrapper of Internet Explorer) and its
// IfacesEnumsStructsClasses types, which these machines lack; the browser is not rebuilt. A
// navigation fetches the address over HTTP (no page engine, nothing is drawn) and raises
// DocumentComplete, or NavigateError with the HTTP status when the address cannot be read.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IfacesEnumsStructsClasses
{
    public enum tagREADYSTATE
    {
        READYSTATE_UNINITIALIZED = 0,
        READYSTATE_LOADING = 1,
        READYSTATE_LOADED = 2,
        READYSTATE_INTERACTIVE = 3,
        READYSTATE_COMPLETE = 4,
    }
}

namespace csExWB
{
    public class NavigateErrorEventArgs : EventArgs
    {
        public NavigateErrorEventArgs(string url, int statuscode)
        {
            this.url = url;
            this.statuscode = statuscode;
        }

        public string url { get; private set; }

        public int statuscode { get; private set; }
    }

    public class DocumentCompleteEventArgs : EventArgs
    {
    }

    public delegate void NavigateErrorEventHandler(object sender, NavigateErrorEventArgs e);

    public delegate void DocumentCompleteEventHandler(object sender, DocumentCompleteEventArgs e);

    public class cEXWB : Control, ISupportInitialize
    {
        public event NavigateErrorEventHandler NavigateError;

        public event DocumentCompleteEventHandler DocumentComplete;

        public IfacesEnumsStructsClasses.tagREADYSTATE ReadyState { get; private set; }

        public bool IsBusy { get; private set; }

        public void Navigate(string url)
        {
            Navigate2(url);
        }

        public void Navigate2(string url)
        {
            Navigate2(url, null, null);
        }

        public void Navigate2(string url, string headers, byte[] postData)
        {
            IsBusy = true;
            ReadyState = IfacesEnumsStructsClasses.tagREADYSTATE.READYSTATE_LOADING;
            var status = url == "about:blank" ? null : SHDocVw.InternetExplorer.Fetch(url);
            IsBusy = false;
            ReadyState = IfacesEnumsStructsClasses.tagREADYSTATE.READYSTATE_COMPLETE;
            if (status != null)
                NavigateError?.Invoke(this, new NavigateErrorEventArgs(url, (int)status));
            else
                DocumentComplete?.Invoke(this, new DocumentCompleteEventArgs());
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace ShockwaveFlashObjects
{
    /// <summary>
    /// The Flash player control's interface, which the code only casts to.
    /// </summary>
    public interface IShockwaveFlash
    {
    }
}
