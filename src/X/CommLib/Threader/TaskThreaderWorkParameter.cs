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
    }   
}
