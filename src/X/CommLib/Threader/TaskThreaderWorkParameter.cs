using System.Threading;
using X.CommLib.Threader;

namespace X.CommLib.Threader
{
    /// <summary>
    /// 任务线程操作参数
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TaskThreaderWorkParameter<T>
    {
        /// <summary>
        /// needStop only records a request. Setting NeedStop stops nothing by itself; the worker
        /// must read it.
        /// </summary>
        bool needStop;
        T parameter;
        /// <summary>
        /// 是否需要停止线程
        /// </summary>
        public bool NeedStop
        {
            get 
            {
                return needStop; 
            }
            set 
            {
                needStop = value;
            }
        }

        /// <summary>
        /// 线程参数
        /// </summary>
        public T Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }

        /// <summary>
        /// 线程状态: the last state that the threader or a worker set
        /// </summary>
        public TaskThreaderState ThreadStateType { get; set; }

        /// <summary>
        /// 工作目标: what the threads work on, as StartThreads gives it
        /// </summary>
        public T WorkTarget { get; set; }

        /// <summary>
        /// 是否在等待: a thread is pausing in WaitTime
        /// </summary>
        public bool IsWaitting { get; set; }

        /// <summary>
        /// 消息: what the workers tell each other
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 退出信号: set to let waiting workers go on
        /// </summary>
        public ManualResetEvent Exit { get; } = new ManualResetEvent(false);
    }   
}
