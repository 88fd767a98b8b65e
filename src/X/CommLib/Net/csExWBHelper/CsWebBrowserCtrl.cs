/*
 * Wraps a cEXWB browser control and turns navigation results into OnNavigateFinishedEvent reports:
 * DocumentComplete reports success, NavigateError reports failure, and a 90-second watcher thread
 * reports "Timeout" if neither stops it first. Navigate starts the watcher before asking the
 * browser to load, and both browser outcomes stop it. The timeout callback runs on the watcher's
 * own thread. Static helpers create the control inside a WinForms owner, first registering its COM
 * assemblies when a throwaway instance cannot be constructed.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using IfacesEnumsStructsClasses;

namespace X.CommLib.Net.csExWBHelper
{
    public class CsWebBrowserCtrl
    {
        #region Delegate && Events 

        /// <summary>
        /// Holds one navigation outcome; every call in this class leaves Error null.
        /// </summary>
        public class NavigateFinishedEventArgs : EventArgs
        {
            public NavigateFinishedEventArgs(bool success, string message, csExWB.cEXWB browser, Exception err)
            {
                Success = success;
                Message = message;
                Browser = browser;
                Error = err;
            }

            public bool Success { get; private set; }

            public string Message { get; private set; }

            public csExWB.cEXWB Browser { get; private set; }

            public Exception Error { get; private set; }
        }


        public delegate void NavigateFinishedHandle(object sender, NavigateFinishedEventArgs e);
       
        public event NavigateFinishedHandle OnNavigateFinishedEvent;

        private csExWB.cEXWB _browser;

        #endregion


        /// <summary>
        /// Subscribes to the browser's error and completion events; no code here removes these
        /// handlers, so they stay on the browser even after DeteachBrowser hands it away.
        /// </summary>
        public CsWebBrowserCtrl(csExWB.cEXWB browser)
        {
            _browser = browser;         
            _browser.NavigateError += Browser_NavigateError;
            _browser.DocumentComplete += Browser_DocumentComplete;
        }

        private void OnNavigateFinished(bool success, string message, Exception err = null)
        {
            // Copying the delegate before the null test keeps a handler removed on another thread
            // between the test and the call from causing a null reference.
            var handler = OnNavigateFinishedEvent;
            if (handler != null) handler(this, new NavigateFinishedEventArgs(success, message, _browser, err));
        }

        /// <summary>
        /// The watcher is stopped and the failure reported at once, with the address and its status.
        /// </summary>
        private void Browser_NavigateError(object sender, csExWB.NavigateErrorEventArgs e)
        {
            StopTimeOutCheck();
            OnNavigateFinished(false, "NavigateError " + e.statuscode + " " + e.url);
        }

        private void Browser_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
        {
            // Each DocumentComplete reports success without looking at which URL or frame
            // completed.
            StopTimeOutCheck();
            OnNavigateFinished(true, "Complete");
        }


        /// <summary>
        /// 連線至特定 URL. 連線前先檢查是否有同 URL 不同 PostData 之作業.
        /// </summary>
        /// <param name="url"> URL </param>
        /// <param name="postData"> 要 POST 的內容  </param>
        public void Navigate(string url = null, byte[] postData = null)
        {
            // A watcher from an earlier call is flagged to stop first, so a null url (about:blank)
            // runs with no timeout and a new url replaces the old watcher.
            if (_naivgateTimeoutHelper != null) _naivgateTimeoutHelper.StopCheckTimeOut();
            // The header block ends in a NUL character and is sent only with a non-null url.
            const string headers = "Content-Type: application/x-www-form-urlencoded\u0000";
            if (url == null)
            {
                _browser.Navigate2("about:blank");
                return;
            }

            // The watcher starts before Navigate2, so a request that never raises either browser
            // event still gets a Timeout report after 90 seconds.
            StartTimeOutCheck();
            _browser.Navigate2(url, headers, postData);
            #region 強迫流程等待直到正確瀏覽網址
            // Polls every 100 ms until the browser reports either busy or complete; once it is
            // busy the loop ends, so Navigate returns when loading has begun and the outcome
            // arrives later through the event.
            while (_browser.ReadyState != tagREADYSTATE.READYSTATE_COMPLETE && !_browser.IsBusy)
            {
                Thread.Sleep(100);
            } 
            #endregion
        }

        public object Tag { get; set; }

        public csExWB.cEXWB Browser
        {
            get
            {
                return _browser;
            }
        }

        /// <summary>
        /// Returns the browser and clears the field, after which Browser returns null and events
        /// the browser still raises carry a null Browser in their arguments.
        /// </summary>
        public csExWB.cEXWB DeteachBrowser()
        {
            var brs = _browser;
            _browser = null;
            return brs;
        }

        #region 在 WinForm 物件產生時自動產生瀏覽器物件

        /// <summary>
        /// 在指定的控制項中建立 cEXWB 瀏覽器物件
        /// </summary>
        /// <param name="ownerControl"></param>
        /// <returns></returns>
        public static csExWB.cEXWB CreateWebBrowser(Control ownerControl)
        {
            // *** add this to the registry if it isn't there
            AutoRegistWebComDll();

            // The control gets a fixed 1024×684 size at (4, 22) between BeginInit and EndInit,
            // then is added to the owner's controls.
            csExWB.cEXWB wb = new csExWB.cEXWB();
            ((System.ComponentModel.ISupportInitialize) (wb)).BeginInit();
            wb.Location = new System.Drawing.Point(4, 22);
            wb.Size = new System.Drawing.Size(1024, 684);
            ((System.ComponentModel.ISupportInitialize) (wb)).EndInit();
            ownerControl.Controls.Add(wb);
            return wb;
        }


        /// <summary>
        /// 檢查是否有登錄過 COM 元件
        /// </summary>
        /// <returns></returns>
        private static bool WebComDllIsRegisted()
        {
            try
            {
                // Constructing a small hidden instance is the probe: any exception during creation
                // or disposal is taken to mean the COM component is not registered.
                var wb = new csExWB.cEXWB();
                wb.Location = new System.Drawing.Point(0, 0);
                wb.Size = new System.Drawing.Size(10, 10);
                wb.Visible = false;
                wb.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 自動登錄 COM 元件
        /// </summary>
        public static void AutoRegistWebComDll()
        {
            if(WebComDllIsRegisted()) return;

            // Registration runs only when the probe failed, so a machine where construction works
            // never re-registers.
            RegistWebComDll();
        }


        /// <summary>
        /// 登錄 COM 元件
        /// </summary>
        private static void RegistWebComDll()
        {
            var browserAssembly = Assembly.GetAssembly(typeof(csExWB.cEXWB));

            // Registers each assembly the browser assembly references, not the browser assembly
            // itself; SetCodeBase records each assembly's file location in the registration.
            foreach (var reference in browserAssembly.GetReferencedAssemblies())
            {
                try
                {
                    var referencedAssembly = Assembly.Load(reference.ToString());
                    RegistrationServices ReqService = new RegistrationServices();
                    ReqService.RegisterAssembly(referencedAssembly, AssemblyRegistrationFlags.SetCodeBase);
                }
                catch (Exception ex)
                {
                    // A reference that fails to load or register is traced and skipped, so the
                    // remaining references are still tried.
                    Trace.WriteLine(
                        "-- Can't load a badImageFormat! " + reference + " " + ex + @" setup not work. ");
                }
            }
        }
        #endregion

        #region 線連等待及逾時相關控制

        private readonly NaivgateTimeoutHelper _naivgateTimeoutHelper = new NaivgateTimeoutHelper();
       
        /// <summary>
        /// 開始 Navigate 之 Time out 檢查.
        /// </summary>
        private void StartTimeOutCheck()
        {
            // Each start uses a fresh 90-second span, which the watcher thread counts in whole
            // seconds.
            _naivgateTimeoutHelper.StartTimeOutChecker(
                new TimeSpan(0,0,90),
                NavigateTimeOut);
        }

        /// <summary>
        /// 停止 Nevigate 之 Time out 檢查.
        /// </summary>
        private void StopTimeOutCheck()
        {
            if (_naivgateTimeoutHelper == null) return;

            _naivgateTimeoutHelper.StopCheckTimeOut();
        }

        /// <summary>
        /// 執行緒逾期未 ReadyState 為 READYSTATE_COMPLETE, 視為逾時 Timeout
        /// </summary>
        private void NavigateTimeOut()
        {
            // Called on the watcher's thread, not the thread that called Navigate, so handlers
            // receive this report on that thread.
            OnNavigateFinished(false, "Timeout");
            return;
        }
        #endregion

        /// <summary>
        /// Only the most recently started countdown can fire: a start replaces the current watcher,
        /// a stop sets a flag every watcher checks, and the next start clears that flag again.
        /// </summary>
        internal class NaivgateTimeoutHelper
        {
            public delegate void TimeOutHandle();

            /// <summary>
            /// Shared by every watcher thread of this helper, so one stop silences whichever
            /// watcher is current.
            /// </summary>
            private bool _stopTimeChecker;
            // The watcher last started: an earlier one that wakes after a new start ends quietly.
            private TimeOutCallHelper _current;

            public void StopCheckTimeOut()
            {
                _stopTimeChecker = true;
            }

            public void StartTimeOutChecker(TimeSpan timeSpan, TimeOutHandle timeOutHandle)
            {
                _stopTimeChecker = false;
                _current = new TimeOutCallHelper(timeSpan, timeOutHandle);
                // Each watcher gets its own thread; its TimeOutCallHelper instance carries both
                // its settings and its identity for the _current comparison.
                new Thread(TimeTicketThread).Start(_current);
            }


            private void TimeTicketThread(object param)
            {
                var t = (TimeOutCallHelper)param;
                // A 90-second span gives 90 one-second sleeps; a fractional span is truncated, so
                // 2.9 seconds gives two. A stop or replacement is noticed within about one second.
                for (var i = 0; i < (int)t.TimeSpan.TotalSeconds; i++)
                {
                    if (_stopTimeChecker || _current != t) break;
                    Thread.Sleep(1000);
                }

                // Re-checked after the last sleep, so a stop or newer start during that second
                // still suppresses the callback. Example: start A, then start B 30 s later; A sees
                // _current is B on its next wake and returns, and only B can call back, 90 s after
                // its own start.
                if (_stopTimeChecker || _current != t) return;

                t.TimeOutHandleFunc();       
            }
            
            private class TimeOutCallHelper
            {
                public TimeOutCallHelper(TimeSpan timeSpan, TimeOutHandle timeOutHandle)
                {
                    TimeSpan = timeSpan;
                    TimeOutHandleFunc = timeOutHandle;
                }

                public TimeSpan TimeSpan { get; private set; }
                public TimeOutHandle TimeOutHandleFunc { get; private set; }
            }
        }
    }
}
