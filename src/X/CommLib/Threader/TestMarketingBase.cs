/*
 * NUnit test that runs ten TaskThreader<object> threads on a delegate which prints a line and then
 * blocks on the shared parameter's Exit handle, printing every state and log event to the console.
 * After Join it detaches both handlers before StopThreads, so the closing events are not printed.
 */
using NUnit.Framework;
using System;
using System.Threading;



namespace X.CommLib.Threader
{
    [TestFixture]
    public class TestMarketingBase
    {
        [Test]
        public void TestThreader()
        {
            Console.WriteLine("啟動執行緒示範");

            TaskThreader<object>.TaskThreadFunc someWorkFunc = ThreadWork;
            LoggingEventHandler loggingEvent = LoggingEvent;
            OnTaskThreaderStateChangedEventHandler statusChangedEvent = StatusChangedEvent;
            // maxError is left at 0, so a thread whose ThreadWork throws is not restarted.
            var tt = new TaskThreader<object>(someWorkFunc);
                tt.OnLoggingEvent += loggingEvent;
                tt.OnTaskThreaderStateChangedEvent += statusChangedEvent;

            //共工使 maxThreader 個執行緒, 這些執行緒啟動時會先進入WaitingState 等待 Signal
            tt.StartThreads(new object(), 10); 
            // Returns only after every thread's WaitOne has returned and the delegate has
            // finished; the test itself never signals Exit.
            tt.Join();
            tt.OnLoggingEvent -= loggingEvent;
            tt.OnTaskThreaderStateChangedEvent -= statusChangedEvent;
            tt.StopThreads();


            Console.WriteLine("執行緒作業已結束");
        }

        #region helper funcitons

        static TaskThreader<object>.TaskThreadFunc ThreadWork = delegate (TaskThreaderWorkParameter<object> param)
        {
            // Every thread reads and writes the same param, so the Message printed here may be
            // text another thread set.
            Console.WriteLine("Test:" + DateTime.Now.ToFullTime() + " Thread ID#" + Thread.CurrentThread.ManagedThreadId + ":" + param.Message);

            #region 等待 Kick 關鍵的工作執行緒
            param.Message = "已經工作完畢等待下次 Start 命令";
            param.ThreadStateType = TaskThreaderState.WaittingOnSignal;
            param.Exit.WaitOne(); //WaittingOnSignal    等待啟動訊號(UserEventStart)
            param.Exit.Reset(); //設定訊號重置
            #endregion
        };


        static LoggingEventHandler LoggingEvent = delegate (object sender, LoggingEventArgs e)
        {
            if (e.Type == LoggingType.ErrorHandling)
                Console.WriteLine("# "+ DateTime.Now.ToFullTime() + " " + e.Message + e.Error);
            else
                Console.WriteLine(DateTime.Now.ToFullTime() + " " + e.Message);
        };

        static OnTaskThreaderStateChangedEventHandler StatusChangedEvent = delegate (object sender, TaskThreaderStateChangedEventArgs e)
        {
            Console.WriteLine(DateTime.Now.ToFullTime() + "# ThreadStateType [ " + e.ThreadState + "] : " + e.Message);
        };

        #endregion
    }
}
