/*
 * Runs one work delegate on a set of threads that all share a single work parameter, restarting
 * the delegate after exceptions with growing waits until an error limit, and reports progress
 * through state-change and logging events. StartThreads fills the shared thread list before
 * starting any thread. Each thread's loop stops when it finds itself missing from that list, which
 * StopThreads clears. An ending thread removes itself through ThreadIsStoped, and the one that
 * empties the list raises Quited. The state each event carries is written to the shared parameter,
 * so ThreadState shows the last state sent by any thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using X.CommLib.Ctrl;

namespace X.CommLib.Threader
{
    public class TaskThreader<T>
    {
        #region 本繼承類別傳遞的委派函式宣告

        public delegate void TaskThreadFunc(TaskThreaderWorkParameter<T> parameter);

        #endregion

        #region 本繼承類別的事件處理程序

        public event OnTaskThreaderStateChangedEventHandler OnTaskThreaderStateChangedEvent;

        /// <summary>
        /// Writes the state onto the shared work parameter before raising the event; handlers run
        /// on whichever thread sent it.
        /// </summary>
        public void SendTaskThreaderStateChangeEvent(TaskThreaderState state, string message)
        {
            _workParameter.ThreadStateType = state;
            var handler = OnTaskThreaderStateChangedEvent;
            if (handler != null) handler(this, new TaskThreaderStateChangedEventArgs(state, message));
        }

        public event LoggingEventHandler OnLoggingEvent;


        #region 本類別自訂的傳送 Log event 的輔助函式

        private void SendLoggingEvent(LoggingType loggingType, string message, Exception error = null)
        {
            var handler = OnLoggingEvent;
            if (handler != null) handler(this, new LoggingEventArgs(loggingType, message, error));
        }

        private void SendLoggingEvent(string message, Exception error = null)
        {
            SendLoggingEvent(LoggingType.MessageInfo, message, error);
        }

        #endregion

        #endregion

        #region 其他私用欄位

        private readonly TaskThreadFunc _threadFunc;
        /// <summary>
        /// Number of ordinary exceptions a thread tolerates; the default 0 ends a thread after its
        /// first one, since 1 &gt; 0.
        /// </summary>
        private readonly int _maxError;
        private readonly List<Thread> _threaders;
        /// <summary>
        /// One object shared by every thread started here, carrying the work target, the state and
        /// the waiting flag.
        /// </summary>
        private readonly TaskThreaderWorkParameter<T> _workParameter;
        private TimeSpan _errorWaitTime;
        private string _threadName; 

        #endregion

        #region 建構子與公開屬性

        public TaskThreader(TaskThreadFunc threadFunc, int maxError = 0)
        {
            _threadFunc = threadFunc;
            _maxError = maxError;
            _threaders = new List<Thread>();
            _workParameter = new TaskThreaderWorkParameter<T>();
        }

        public bool IsRunning
        {
            // The threads take themselves off the list as they end, under its lock.
            get { lock (_threaders) return _threaders.Exists(q => q.IsAlive); }
        }

        public TaskThreaderState ThreadState
        {
            get { return _workParameter.ThreadStateType; }
        }

        public TimeSpan ErrorWaitTime
        {
            get { return _errorWaitTime; }
            set { _errorWaitTime = value; }
        }

        public string ThreadName
        {
            get { return _threadName; }
            set { _threadName = value; }
        }

        #endregion

        #region 常用的內部詴作函式
        /// <summary>
        /// 執行緒主程序
        /// </summary>
        /// <param name="parameter"></param>
        protected void ThreadCore(object parameter)
        {
            // Unpacks the per-thread settings StartThreads passed; errCount counts only ordinary
            // exceptions and is kept per thread.
            var param = (ThreaderParameter<T>)parameter;
            var coreFunc = param.CoreFunc;
            var maxError = param.MaxError;

            var errCount = 0;
            Exception lastError = null;
            string threadName = param.ThreadName;

            do
            {
                try
                {
                    SendThreadStartMessage(threadName);
                    // All threads receive the same _workParameter instance, so whatever the
                    // delegate writes there is seen by the others.
                    coreFunc(_workParameter);
                    SendQuiteMessage(threadName, "正常中斷");
                    break; //如果正常結束, 則直接跳出迴圈
                }
                catch (ThreadInterruptedException err)
                {
                    SendLoggingEvent(LoggingType.ErrorHandling, "執行緒中斷發生錯誤:" + threadName, err);
                    SendTaskThreaderStateChangeEvent(TaskThreaderState.Errors, "執行緒中斷發生錯誤:" + threadName);
                    // An interrupt waits one ErrorWaitTime without counting an error, then also
                    // takes the errCount-scaled wait below, which is zero if no error was counted
                    // yet.
                    WaitTime((int) _errorWaitTime.TotalMilliseconds, _workParameter);
                }
                catch (ThreadAbortException err)
                {
                    SendThreadAbortMessage(threadName, err); //如果 Thread 被強制 Abort 時應該要離開迴圈
                    break;
                }
                catch (Exception err)
                {
                    errCount++;
                    lastError = err;
                    // Reports the error twice: a state event naming the planned wait, then a log
                    // entry through the other overload.
                    SendErrorMessage(
                        threadName,
                        err,
                        _errorWaitTime,
                        _workParameter);

                    SendErrorMessage(threadName, err);
                }

                // Capping at 200 bounds the backoff at 200 × ErrorWaitTime; with a 2 s wait the
                // third error sleeps 6 s and no error sleeps more than 400 s. Because of the cap,
                // only a maxError below 200 can end the loop by count.
                errCount = errCount > 200 ? 200 : errCount;

                // The cast applies to TotalMilliseconds before the multiply, so the product is
                // computed in int.
                WaitTime((int) _errorWaitTime.TotalMilliseconds*errCount, _workParameter);
            } while (!ThreadNeedStop(errCount, maxError));

            if (errCount > maxError)
            {
                SendErrorStopMessage(threadName, lastError, errCount);
            }

            // Leaving the list is the last step, so IsRunning and Join still see this thread until
            // its reports are sent.
            param.DoneFunc(Thread.CurrentThread);
        }

        /// <summary>
        /// Builds a name from ThreadName and the managed thread id; only the StopThreads quit
        /// message uses it, and it differs from the name StartThreads gives each thread.
        /// </summary>
        private string GetThreadName(int threadId)
        {
            return _threadName + "#" + threadId;
        }

        private string SendErrorStopMessage(string threadName, Exception err, int errCount)
        {
            var message = $"執行緒中斷({threadName})，因已達錯誤[{errCount}]次中斷.";
            SendLoggingEvent(LoggingType.ErrorHandling, message, err);
            SendTaskThreaderStateChangeEvent(TaskThreaderState.Stoped, message);

            return message;
        }

        private void SendErrorMessage(
            string threadName,
            Exception err,
            TimeSpan errorWaitTime,
            TaskThreaderWorkParameter<T> parameter)
        {
            var msg = $"執行緒 {threadName} 發生錯誤訊息 : {err.Message}, 將休息 {errorWaitTime.TotalMilliseconds} 毫秒後繼續執行作業";
            SendTaskThreaderStateChangeEvent(TaskThreaderState.Errors, msg);
        }

        private void SendErrorMessage(string threadname, Exception err)
        {
            var message = String.Format(Properties.Constant.TASK_HEADER_WITH_THREADER, threadname) + Properties.Constant.TASK_STOPED_WITH_REASON_ERROR + err.Message;
            SendLoggingEvent(LoggingType.ErrorHandling, message, err);
        }

        /// <summary>
        /// A thread missing from the list means StopThreads cleared it, which stops the loop even
        /// with no errors; otherwise only passing maxError does.
        /// </summary>
        private bool ThreadNeedStop(int errCount, int maxError)
        {
            bool listed;
            lock (_threaders) listed = _threaders.Exists(q => q == Thread.CurrentThread);
            if (!listed)
            {
                SendQuiteMessage(
                    GetThreadName(Thread.CurrentThread.ManagedThreadId),
                    $"執行緒呼叫了 {nameof(StopThreads)} 強制中斷所有執行緒作業, 因此中斷");
                return true;
            }

            if (errCount > maxError)
            {
                return true;
            }

            return false;
        }

        private void SendQuiteMessage(string threadName, string lastMsg)
        {
            var message = $@"執行緒 {threadName} {lastMsg}{Environment.NewLine}任務結束";

            SendTaskThreaderStateChangeEvent(TaskThreaderState.Quited, message);
        }


        private void SendThreadStartMessage(string threadName)
        {
            SendTaskThreaderStateChangeEvent(TaskThreaderState.Running, threadName);
        }

        private string SendThreadAbortMessage(string threadName, ThreadAbortException err)
        {
            var message = $"執行緒 {threadName} 被強迫中斷結束";
            SendTaskThreaderStateChangeEvent(TaskThreaderState.Stoped, message);

            return message;
        }

        #endregion

        #region 可公開呼叫的內部詴作函式
        public static void WaitTime(int waitTime, TaskThreaderWorkParameter<T> parameter)
        {
            // The flag is on the parameter shared by all threads, so while one thread sleeps
            // another may clear it when its own wait ends; a null parameter just sleeps.
            if (parameter != null) parameter.IsWaitting = true;
            Thread.Sleep(waitTime);
            if (parameter != null) parameter.IsWaitting = false;
        }

        public static void WaitTime(int minTime, int maxTime, TaskThreaderWorkParameter<T> parameter)
        {
            // Picks a wait in the range through RandomUtility, then waits as the other overload
            // does.
            var waitTime = RandomUtility.RandomBetween(minTime, maxTime);
            WaitTime(waitTime, parameter);
        }

        #endregion

        #region 常用操作類別

        public void StartThreads(T parameter, int maxThreader = 1, ApartmentState? state = ApartmentState.STA)
        {
            // Every thread works on this one target. A maxThreader of zero or less creates no
            // threads; a null state leaves each thread's apartment at its default, and the default
            // argument asks for STA.
            _workParameter.WorkTarget = parameter;
            SendTaskThreaderStateChangeEvent(TaskThreaderState.Ready, "準備執行開始工作");

            var newThreads = new Thread[Math.Max(maxThreader, 0)];
            for (var i = 0; i < maxThreader; i++)
            {
                SendTaskThreaderStateChangeEvent(TaskThreaderState.Ready, $"準備執行開始第 {i} 個工作緒");
                var newThread = new Thread(ThreadCore);
                if (state.HasValue) newThread.SetApartmentState(state.Value);
                // Every thread is added before any starts, so that each is in the list when its
                // own loop first calls ThreadNeedStop, and the list empties only when the last
                // one ends.
                lock (_threaders) _threaders.Add(newThread);
                newThreads[i] = newThread;
            }
            for (var i = 0; i < maxThreader; i++)
            {
                // Each thread gets its own ThreaderParameter with names numbered 000, 001 and so
                // on, while the delegate, error limit and done callback are the same for all.
                newThreads[i].Start(
                    new ThreaderParameter<T>
                    {
                        CoreFunc = _threadFunc,
                        DoneFunc = ThreadIsStoped,
                        MaxError = _maxError,
                        ThreadName = $"{ThreadName} 工作緒 {i:000}"
                    }
                );
            }
            SendTaskThreaderStateChangeEvent(TaskThreaderState.Ready, $"執行開始工作緒設定完畢, 共有 {maxThreader} 個工作.");
        }

        /// <summary>
        /// Called by each ending thread; removing and counting under one lock lets the thread that
        /// empties the list see zero and raise Quited, provided a state-change subscriber exists. A
        /// thread ending after StopThreads cleared the list also sees zero.
        /// </summary>
        private void ThreadIsStoped(Thread thread)
        {
            int left;
            lock (_threaders)
            {
                if (_threaders.Contains(thread))
                    _threaders.Remove(thread);
                left = _threaders.Count;
            }

            if (left.Equals(0) && OnTaskThreaderStateChangedEvent != null)
            {
                SendTaskThreaderStateChangeEvent(TaskThreaderState.Quited, "所有工作緒已停止結束.");
            }
        }

        /// <summary>
        /// Returns at once when no thread is alive. It waits for the threads listed when it is
        /// called, outside the list's lock, which each ending thread takes to leave the list.
        /// </summary>
        public void Join()
        {
            if (!IsRunning) return;

            Thread[] threads;
            lock (_threaders) threads = _threaders.ToArray();
            foreach (var taskThread in threads)
            {
                taskThread.Join();
            }
        }


        public void StopThreads(bool asynchronous = false)
        {
            // Returns at once if the shared state is already Closing, so repeat calls during a
            // stop do nothing; the asynchronous form runs the same stop on a new thread and
            // returns.
            if (ThreadState == TaskThreaderState.Closing) return;

            if (asynchronous)
            {
                var task =
                    new Thread(o => StopThreads());
                task.Start();
                return;
            }

            SendTaskThreaderStateChangeEvent(TaskThreaderState.Closing, ">> 開始關閉工作執行緒 <<");
            lock (_threaders)
            {
                SendTaskThreaderStateChangeEvent(TaskThreaderState.Closing, "開始等待結束執行緒結束工作..");
                // Joins run in parallel, each up to 500 ms, so this wait lasts about half a second
                // whatever the thread count.
                Parallel.ForEach(
                    _threaders,
                    taskThread =>
                    {
                        taskThread.Join(500);
                    }
                );

                SendTaskThreaderStateChangeEvent(TaskThreaderState.Closing, "執行緒工作真正已停止..");

                foreach (var taskThread in _threaders)
                {
                    if (!taskThread.IsAlive) continue;

                    SendTaskThreaderStateChangeEvent(TaskThreaderState.Closing, "終止工作執行緒..");
                    // Abort raises ThreadAbortException inside ThreadCore, whose handler sends
                    // Stoped and leaves the loop.
                    taskThread.Abort();
                }
                SendTaskThreaderStateChangeEvent(TaskThreaderState.Closing, ">> 工作執行緒已關閉 <<");
                // Clearing the list is what ThreadNeedStop detects: a surviving thread finds
                // itself unlisted at its next check and quits.
                _threaders.Clear();

                SendTaskThreaderStateChangeEvent(TaskThreaderState.Stoped, "任務已關閉");
            }
        }

        #endregion

    }

}
