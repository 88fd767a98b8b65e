/*
 * Abstract base for browser wrappers. Subclasses supply the window handle, the HTML window,
 * visibility, closing, navigation and script execution. From the HTML window the base derives both
 * document interfaces and raises navigation events to subscribers. It also locates Flash ActiveX
 * child windows by searching the native child windows under WinHandle for their class name.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ManagedWinapi;
using ManagedWinapi.Windows;
using mshtml;
using ShockwaveFlashObjects;
using X.CommLib.Logs;
using IHTMLDocument2 = mshtml.IHTMLDocument2;
using IHTMLDocument3 = mshtml.IHTMLDocument3;
using IHTMLWindow2 = mshtml.IHTMLWindow2;
namespace X.CommLib.Net.IeWebControls
{
    public abstract class IeWebControl : NormalLogginger, IIeWebControl
    {
        private IeWebNavigateEventHandler _navigateEvent;
        protected abstract IntPtr WinHandle { get; }
        public abstract IHTMLWindow2 HtmlWindow { get; }
        public abstract bool? Visible { get;set; }

        public abstract void Close();
        public abstract void Navigate(Uri uri, ShDocVwIeWebControl.NaviagteFlage flages = ShDocVwIeWebControl.NaviagteFlage.Default, string targetFrameName = "", byte[] postData = null, string[] headers = null);
        public abstract object ExecJsScript(string script);
        protected void SendIeWebNavigateEvent(IeWebNavigateEventArgs.NavigateType navigateType, string url, string message, Exception error = null)
        {
            IeWebNavigateEventArgs e = new IeWebNavigateEventArgs(navigateType, url, message, error);
            this.SendIeWebNavigateEvent(e);
        }
        protected void SendIeWebNavigateEvent(IeWebNavigateEventArgs e)
        {
            if (_navigateEvent != null) _navigateEvent(this, e);
        }
        public IHTMLDocument2 HtmlDocument2
        {
            get
            {
                if (this.HtmlWindow == null) return null;
                return this.HtmlWindow.document;
            }
        }
        /// <summary>
        /// The add and remove accessors are marked Synchronized, so they lock on this instance
        /// while combining delegates.
        /// </summary>
        public event IeWebNavigateEventHandler OnIeWebControlNavigateEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._navigateEvent = (_navigateEvent + value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._navigateEvent = (_navigateEvent - value);
            }
        }
        public IHTMLDocument3 HtmlDocument3
        {
            get
            {
                // A direct cast: a null document stays null, but a document without IHTMLDocument3
                // throws InvalidCastException.
                return (IHTMLDocument3)this.HtmlDocument2;
            }
        }
        public IntPtr[] FindFlashWindowHandles()
        {
            return this.FindSubWindowHandles("MacromediaFlashPlayerActiveX");
        }
        /// <summary>
        /// The class name matches exactly and case-sensitively, after trimming both sides. With no
        /// child windows or no match the result is null, not an empty array.
        /// </summary>
        public IntPtr[] FindSubWindowHandles(string className)
        {
            SystemWindow rootSystemWindow = new SystemWindow(this.WinHandle); 
            if (rootSystemWindow == null) return null;
            SystemWindow[] allChildWindows = rootSystemWindow.AllChildWindows;

            if (allChildWindows == null || allChildWindows.Length <= 0) return null;
            var curList = from item in allChildWindows where item.ClassName.Trim().Equals(className.Trim()) select item;
            SystemWindow[] flashWins = curList.ToArray<SystemWindow>();
            if (flashWins == null || flashWins.Length <= 0) return null;
            return Array.ConvertAll<SystemWindow, IntPtr>(flashWins, delegate(SystemWindow flashWin) {
                return flashWin.HWnd;
            });
        }
        public IShockwaveFlash[] FindIShockwaveFlashs()
        {
            IntPtr[] winHandles = this.FindFlashWindowHandles();
            if (winHandles == null || winHandles.Length <= 0) return null;
            // Zero handles are dropped. Control.FromHandle yields null for a handle with no
            // Windows Forms control in this process, and the as-cast yields null for a control
            // that is not a Flash object. Such entries stay in the array as nulls.
            var curList = from item in winHandles where item != IntPtr.Zero select System.Windows.Forms.Control.FromHandle(item) as IShockwaveFlash;
            IShockwaveFlash[] flashes = curList.ToArray<IShockwaveFlash>();
            if (flashes.Length > 0) return flashes;
            return null;
        }
    }
}
