/*
 * Wraps an Internet Explorer COM automation object so callers can navigate it, run script in its
 * pages and wait for a page to finish. The constructor attaches to a given browser, or reuses an
 * idle one from the shell windows, and subscribes to the browser's events. A waiter subscribes to
 * OnMainDocmentCompleteEvent and may call StartTime to arm a timeout. Whichever comes first
 * (main-window DocumentComplete, main-window NavigateError, or the timer) fires that handler once
 * and clears it. DetachIe unhooks the events so ReturnOtherIeControl can hand the same browser to
 * a new instance.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using SHDocVw;
using mshtml;
namespace X.CommLib.Net.IeManagement
{
    public partial class IeControl
    {
        /// <summary>
        /// Guards creating, starting and disposing _callbackTimer, because StartTime, StopTime and
        /// the timer's own Elapsed thread all touch it.
        /// </summary>
        private readonly object _timerLocker = new object();
        private System.Timers.Timer _callbackTimer;
        private readonly object _sendEventLocker = new object();
        /// <summary>
        /// A one-shot subscription: SendMainDocumentCompleteEvent clears the field after firing, so
        /// a caller must subscribe again before each wait.
        /// </summary>
        public EventHandler<IeControlEventArgs> OnMainDocmentCompleteEvent;
        private SHDocVw.InternetExplorer _internetExplorer;
        private object _tag;
        /// <summary>
        /// Window handle captured once in the constructor; CloseIe and IeIsLive keep using it after
        /// the browser object is detached.
        /// </summary>
        private int _ieHandle;

        private static void OpenIeControl(object param)
        {
        }

        private static void TestJsCodeThread(object param)
        {
        }


        private static void Test()
        {
            Thread disThread = new Thread(TestJsCodeThread);
            // The apartment state must be set before Start; setting it on a started thread throws.
            disThread.SetApartmentState(ApartmentState.STA);
            disThread.Start();
            return;
        }



        /// <summary>
        /// With inlining off, GetFrame(1) below is the real caller of this method and not a frame
        /// further up the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OutputDebugString(string message)
        {
            Console.WriteLine("现在的线程为：" + Thread.CurrentThread.ManagedThreadId);
            Console.WriteLine("当前对象的类型名称为：" + this.ToString());
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("调用堆栈中应用程序代码的主要方法为：" + new StackTrace(true).GetFrame(1).GetMethod().ReflectedType.Name + "." + new StackTrace(true).GetFrame(1).GetMethod().Name);
            Console.WriteLine(message);
            Console.WriteLine();
            Console.WriteLine();
        }

        /// <summary>
        /// If internetExplore is null, the constructor reuses the first idle shell window; with
        /// none found it throws ArgumentException.
        /// </summary>
        public IeControl(SHDocVw.InternetExplorer internetExplore, object tag = null)
        {
            _callbackTimer = new System.Timers.Timer();
            this.Tag = tag;

            if (internetExplore == null)
            {
                internetExplore = IeControl.CreateInternetExplorer();
            }
            if (internetExplore == null) throw new ArgumentException("当前没有可用的Ie实例，且InternetExplore参数为null");
            // The field is set before any Visible assignment, because the Visible setter does
            // nothing while the browser is null.
            this._internetExplorer = internetExplore;
            this.IeHandle = internetExplore.HWND;
            MessageFilter.Register();
            internetExplore.RegisterAsDropTarget = false;
            internetExplore.DocumentComplete += internetExplore_DocumentComplete;
            internetExplore.NewWindow3 += internetExplore_NewWindow3;
            internetExplore.OnQuit += internetExplore_OnQuit;
            internetExplore.NavigateError += internetExplore_NavigateError;
            internetExplore.BeforeNavigate2 += internetExplore_BeforeNavigate2;
            internetExplore.NavigateComplete2 += internetExplore_NavigateComplete2;
            internetExplore.WindowClosing += internetExplore_WindowClosing;
            internetExplore.FullScreen = false;
            // Writes the browser's current visibility back to it through the private setter, so
            // visibility is left as it was.
            this.Visible = internetExplore.Visible;
        }


        public SHDocVw.InternetExplorer InternetExplorer
        {
            get
            {
                return Volatile.Read(ref _internetExplorer);
            }
            private set
            {
                Volatile.Write(ref _internetExplorer, value);
            }
        }

        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        public string Url
        {
            get
            {
                // Needs an attached browser; after DetachIe the property is null.
                return InternetExplorer.LocationURL;
            }
        }
        public int IeHandle
        {
            get
            {
                return Thread.VolatileRead(ref _ieHandle);
            }
            private set
            {
                Thread.VolatileWrite(ref _ieHandle, value);
            }
        }

        public string DocumentString
        {
            get
            {
                return this.InternetExplorer.Document == null ? null : this.InternetExplorer.Document.ToString();
            }
        }

        public bool IeIsLive
        {
            get
            {
                if (InternetExplorer == null) return false;
                // The checks run from cheapest to costliest. A destroyed window returns false
                // before Busy or ReadyState are read over COM.
                if (!IeControl.IsWindow(new IntPtr(IeHandle))) return false;
                if (InternetExplorer.Busy) return false;
                if (InternetExplorer.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE) return false;
                return true;
            }
        }
        public string Cookies
        {
            get
            {
                // Returns null rather than asking for cookies while the page is loading or no URL
                // is set.
                if (!IeIsLive || string.IsNullOrEmpty(InternetExplorer.LocationURL)) return null;
                return Win32.GetCookies(InternetExplorer.LocationURL);
            }
        }
        public mshtml.IHTMLDocument2 ComDocument
        {
            get
            {
                // Null when there is no document or the document is not an HTML document, for
                // example a non-HTML resource.
                return this.InternetExplorer.Document as mshtml.IHTMLDocument2;
            }
        }

        public mshtml.IHTMLWindow2 IWindows2
        {
            get
            {
                mshtml.IHTMLWindow2 win = null;
                if (this.ComDocument != null) win = this.ComDocument.parentWindow;
                return win;
            }
        }

        public void SetVisible(bool visible)
        {
            if (this.InternetExplorer == null) return;
            this.InternetExplorer.Visible = visible;
            // Reads visibility back from the browser instead of trusting the requested value.
            this.Visible = this.InternetExplorer.Visible;
        }
        public bool? Visible
        {
            get
            {
                if (this.InternetExplorer == null) return null;
                return this.InternetExplorer.Visible;
            }
            private set
            {
                if (this.InternetExplorer == null)
                {
                    return;
                }
                this.InternetExplorer.Visible = (bool)value;
            }
        }

        public string Name
        {
            get
            {
                if (this.InternetExplorer == null) return null;
                return this.InternetExplorer.Name;
            }
        }
        public void StopTime()
        {
            lock (_timerLocker)
            {
                if (_callbackTimer != null)
                {
                    // Close releases the timer. Setting the field to null makes the next StartTime
                    // build a fresh one, so handlers from an old timer never stay attached.
                    _callbackTimer.Close();
                    _callbackTimer = null;
                }
            }
        }
        /// <summary>
        /// timeOut is in seconds; the default 30 becomes an Interval of 30000 ms.
        /// </summary>
        public void StartTime(int timeOut = 30)
        {
            // Any earlier timer is disposed first, so only one pending timeout exists at a time.
            StopTime();
            lock (_timerLocker)
            {
                if (this._callbackTimer == null)
                {
                    _callbackTimer = new System.Timers.Timer();
                }
                this._callbackTimer.Interval = timeOut * 1000;
                // The timer is new here, so exactly one Elapsed handler is attached. The handler
                // stops the timer on its first tick, which makes the timeout fire once.
                this._callbackTimer.Elapsed += callbackTimer_Elapsed;
                this._callbackTimer.Enabled = true;
                this._callbackTimer.Start();
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread and can race with browser events;
        /// SendMainDocumentCompleteEvent decides under its lock who gets the handler.
        /// </summary>
        private void callbackTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            StopTime();
            this.SendMainDocumentCompleteEvent(new IeControlEventArgs("超时"));
        }

        /// <summary>
        /// Calls a global script function by name through late binding on the document's Script
        /// object. It returns null if the document is null, is not also an IHTMLDocument3, or has
        /// no script object. A null args means the function is called with no arguments.
        /// </summary>
        public static object InvokeScript(mshtml.IHTMLDocument2 htmlDocument2, string scriptName, object[] args = null)
        {
            if (htmlDocument2 == null) return null;
            mshtml.IHTMLDocument3 htmlDocument3 = htmlDocument2 as mshtml.IHTMLDocument3;
            if (htmlDocument3 == null) return null;
            object script = htmlDocument2.Script;
            if (script == null) return null;
            return script.GetType().InvokeMember(scriptName, BindingFlags.InvokeMethod, null, script, args);
        }

        public static void execScript(mshtml.IHTMLWindow2 htmlWindow2, string script)
        {
            // Always runs the text as JavaScript in the given window.
            htmlWindow2.execScript(script, "JavaScript");
        }
        public void execScript(string script)
        {
            execScript(this.IWindows2, script);
        }

        public IHTMLElement FindHtmlElement(string id)
        {
            // The cast throws InvalidCastException if the document is not an IHTMLDocument3; a
            // null document passes through and gives null.
            return FindHtmlElement((mshtml.IHTMLDocument3)this.ComDocument, id);
        }

        public static IHTMLElement FindHtmlElement(mshtml.IHTMLDocument3 htmlDocument, string id)
        {
            if (htmlDocument == null) return null;
            mshtml.IHTMLElement element = htmlDocument.getElementById(id);
            if (element == null) return null;
            return element;
        }

        public void Naviagte(string uri, object postData = null, object headers = null)
        {
            // Flags of 0 and an empty target frame name send the navigation to this browser window
            // itself. The COM signature takes every optional argument by ref, hence the local
            // objects.
            object flags = 0;
            object targetFrameName = "";
            this.InternetExplorer.Navigate(uri, ref flags, ref targetFrameName, ref postData, ref headers);
        }

        public void CloseIe()
        {
            Win32.KillIeProcess(this.IeHandle);
        }

        /// <summary>
        /// Starts no new browser. It scans the open shell windows and returns the first one that is
        /// not busy and whose ready state is complete, or null if there is none.
        /// </summary>
        public static SHDocVw.InternetExplorer CreateInternetExplorer()
        {
            SHDocVw.ShellWindows shellWindows = new SHDocVw.ShellWindows();
            for (int i = 0; i < shellWindows.Count; i++)
            {
                SHDocVw.InternetExplorer ie = (shellWindows.Item(i) as SHDocVw.InternetExplorer);
                if (ie == null) continue;
                Console.WriteLine("======ie " + i + ":" + ie + "==========");
                // Only the diagnostic console output is guarded; an exception from it is swallowed
                // so the scan carries on.
                try
                {
                    Console.WriteLine(ie.Busy);
                    Console.WriteLine(ie.ReadyState);
                    Console.WriteLine(ie.Document);

                }
                catch (Exception exception)
                {

                }
                if (!ie.Busy && ie.ReadyState == tagREADYSTATE.READYSTATE_COMPLETE)
                {
                    return ie;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null instead of throwing when no idle browser exists. The browser is hidden by
        /// default and the tag defaults to "DefaultIeControl".
        /// </summary>
        public static IeControl CreateIeControl(bool visiable = false, object tag = null)
        {
            SHDocVw.InternetExplorer ie = IeControl.CreateInternetExplorer();
            if (ie == null) return null;
            tag = tag == null ? "DefaultIeControl" : tag;
            IeControl ieControl = new IeControl(ie, tag);
            ieControl.Visible = visiable;
            return ieControl;
        }

        /// <summary>
        /// Moves the browser to a fresh IeControl, which subscribes to its events again and has a
        /// null tag. This instance is left with no browser.
        /// </summary>
        public IeControl ReturnOtherIeControl()
        {
            InternetExplorer ie = DetachIe();
            if (ie == null) return null;
            return new IeControl(ie);
        }

        /// <summary>
        /// The handlers removed here must match those added in the constructor, or this instance
        /// would keep receiving the browser's events.
        /// </summary>
        private SHDocVw.InternetExplorer DetachIe()
        {
            IeControl ieControl = this;
            SHDocVw.InternetExplorer ie = InternetExplorer;
            ieControl.InternetExplorer.DocumentComplete -= internetExplore_DocumentComplete;
            ieControl.InternetExplorer.NewWindow3 -= internetExplore_NewWindow3;
            ieControl.InternetExplorer.OnQuit -= internetExplore_OnQuit;
            ieControl.InternetExplorer.NavigateError -= internetExplore_NavigateError;
            ieControl.InternetExplorer.BeforeNavigate2 -= internetExplore_BeforeNavigate2;
            ieControl.InternetExplorer.NavigateComplete2 -= internetExplore_NavigateComplete2;
            ieControl.InternetExplorer.WindowClosing -= internetExplore_WindowClosing;
            ieControl.InternetExplorer = null;
            this.Tag = null;
            return ie;
        }

        /// <summary>
        /// Carries the caller's Tag into each EnumFrames callback and brings back the window and
        /// value of the last match.
        /// </summary>
        public class EnumFramesResult
        {
            private IHTMLWindow2 _window2;
            private object _result;
            private object _tag;
            public IHTMLWindow2 Window2
            {
                get
                {
                    return this._window2;
                }
                set
                {
                    this._window2 = value;
                }
            }

            public object Result
            {
                get
                {
                    return this._result;
                }
                set
                {
                    this._result = value;
                }
            }
            public object Tag
            {
                get
                {
                    return this._tag;
                }
                set
                {
                    this._tag = value;
                }
            }
        }

        /// <summary>
        /// 枚举该Ie控件下的所有html window（窗口序列化）
        /// </summary>
        /// <param name="func">枚举时的回调函数</param>
        /// <param name="result">回调函数中返回的结果</param>
        /// <returns>返回true表明枚举过程正常结束（全部window都执行完毕）；返回false表示停止枚举（单个window执行过程中出现异常导致退出）</returns>
        public static bool EnumFrames(IHTMLWindow2 iWindow, EnumFramesFunc func, EnumFramesResult result)
        {
            // A null window counts as failure, so a page with no HTML document makes the instance
            // overload return false.
            if (iWindow == null) return false;
            if (func != null)
            {
                try
                {
                    object found;
                    // Every matching window overwrites Window2 and Result, so after a full walk
                    // the result holds the last match in depth-first order.
                    if (func(iWindow, result.Tag, out found))
                    {
                        result.Window2 = iWindow;
                        result.Result = found;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the callback aborts the whole walk, including the
                    // remaining frames of ancestor windows, because each level returns false at
                    // once.
                    return false;
                }
            }
            if (iWindow.frames == null || iWindow.frames.length <= 0) return true;
            for (int i = 0; i < iWindow.frames.length; i++)
            {
                object index = i;
                object windObj = iWindow.frames.item(ref index);
                // Frame items that are not HTML windows are skipped without ending the walk.
                if (windObj is IHTMLWindow2)
                {
                    bool res = EnumFrames(windObj as IHTMLWindow2, func, result);
                    if (!res) return false;
                }
            }
            return true;
        }
        public bool EnumFrames(EnumFramesFunc func, EnumFramesResult result)
        {
            return EnumFrames(this.IWindows2, func, result);
        }

        /// <summary>
        /// Stops the timer first, so a browser event that wins the race cancels the pending
        /// timeout. Callers can tell the trigger apart by the args' runtime type:
        /// IeDocumentCompletedEventArgs, IeNavigationErrorEventArgs, or a plain IeControlEventArgs
        /// for a timeout.
        /// </summary>
        private void SendMainDocumentCompleteEvent(IeControlEventArgs e)
        {
            StopTime();
            EventHandler<IeControlEventArgs> handler = null;
            // Taking and clearing the handler under the lock ensures that racing triggers (the
            // timer thread and browser events) deliver it only once.
            lock (_sendEventLocker)
            {
                if (OnMainDocmentCompleteEvent != null)
                {
                    handler = OnMainDocmentCompleteEvent;
                    OnMainDocmentCompleteEvent = null;
                }
            }
            if (handler != null)
            {
                // Invoked outside the lock, so the handler can subscribe again for the next
                // navigation without blocking.
                handler(this, e);
            }
            // The lasting subscribers hear every outcome too, with the page it ended on.
            e.WebBrowser = this;
            // A URL already supplied by the sender is kept. The current URL is only read while a
            // browser is still attached.
            if (e.Url == null && InternetExplorer != null) e.Url = Url;
            var completed = DocumentCompleted;
            if (completed != null) completed(this, e);
        }
        /// <summary>
        /// Frames raise DocumentComplete and NavigateError with their own dispatch object. Only
        /// events whose sender is this exact browser object count as the main window.
        /// </summary>
        private bool IsMainInternetExplore(object pDisp)
        {
            object ob = pDisp as InternetExplorer;
            if (ob is InternetExplorer && pDisp == this.InternetExplorer)
            {
                return true;
            }
            return false;
        }

        private void internetExplore_DocumentComplete(object pDisp, ref object URL)
        {
            if (this.IsMainInternetExplore(pDisp))
            {
                this.SendMainDocumentCompleteEvent(new IeDocumentCompletedEventArgs("主窗口文档刷新完成"));
            }
        }

        private void internetExplore_NewWindow3(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
        {
        }

        private void internetExplore_OnQuit()
        {
        }

        private void internetExplore_NavigateError(object pDisp, ref object URL, ref object Frame, ref object StatusCode, ref bool Cancel)
        {
            if (this.IsMainInternetExplore(pDisp))
            {
                this.SendMainDocumentCompleteEvent(new IeNavigationErrorEventArgs("主窗口某文档导航错误"));
            }
        }

        private void internetExplore_BeforeNavigate2(object pDisp, ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers, ref bool Cancel)
        {
        }

        private void internetExplore_NavigateComplete2(object pDisp, ref object URL)
        {
        }

        private void internetExplore_WindowClosing(bool IsChildWindow, ref bool Cancel)
        {
        }
    }
    public class IeControlEventArgs : EventArgs
    {
        private string _message;
        private Exception _error;
        private object _tag;
        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }

        public Exception Error
        {
            get
            {
                return this._error;
            }
            set
            {
                this._error = value;
            }
        }

        public object Tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                this._tag = value;
            }
        }
        /// <summary>
        /// Tag is left null; senders set it when needed.
        /// </summary>
        public IeControlEventArgs(string message, Exception error = null)
        {
            this.Message = message;
            this.Error = error;
        }

        /// <summary>
        /// The control's page at url.
        /// </summary>
        public IeControlEventArgs(IeControl ieControl, string url) : this(url)
        {
            this.WebBrowser = ieControl;
            this.Url = url;
        }

        /// <summary>
        /// The page the navigation ended on.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The control that raised the event.
        /// </summary>
        public IeControl WebBrowser { get; set; }
    }

    public class IeNavigationTimeOutEventArgs : IeControlEventArgs
    {
        public IeNavigationTimeOutEventArgs(string message, Exception error = null) : base(message, error)
        {
        }
    }

    public class IeNavigationErrorEventArgs : IeControlEventArgs
    {
        public IeNavigationErrorEventArgs(string message, Exception error = null) : base(message, error)
        {
        }
    }

    public class IeQuiteEventArgs : IeControlEventArgs
    {
        public IeQuiteEventArgs(string message, Exception error = null) : base(message, error)
        {
        }
    }

    public class IeDocumentCompletedEventArgs : IeControlEventArgs
    {
        public IeDocumentCompletedEventArgs(string message, Exception error = null) : base(message, error)
        {
        }
    }
}
