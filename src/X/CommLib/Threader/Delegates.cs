using System.Threading;

namespace X.CommLib.Threader
{
    public delegate void LoggingEventHandler(object sender, LoggingEventArgs e);

    public delegate void OnTaskThreaderStateChangedEventHandler(object sender, TaskThreaderStateChangedEventArgs e);

    public delegate void RunSimpleThreadFunc();

    public delegate TOut RunSimpleThreadFunc<TOut>();

    /// <summary>
    /// The result type comes first and the parameter type second, the reverse of System.Func;
    /// Function&lt;TResult, T&gt; below keeps the same order.
    /// </summary>
    public delegate TOut RunSimpleThreadFunc<TOut, TParam>(TParam param);

    public delegate TResult Function<TResult>();

    public delegate TResult Function<TResult, T>(T param);

    /// <summary>
    /// What each thread of a TaskThreader is started with.
    /// </summary>
    public class ThreaderParameter<T>
    {
        public TaskThreader<T>.TaskThreadFunc CoreFunc;
        public System.Action<Thread> DoneFunc;
        public int MaxError;
        public string ThreadName;
    }
}
