/*
 * Runs a caller's delegate on a newly created thread while the calling thread blocks in Join. It
 * then returns the delegate's result, or rethrows its exception wrapped in
 * TargetInvocationException. The three RunThread overloads store the delegate in a small invoker
 * object and hand a parameterless call to RunAndWait. RunFunction instead polls a predicate on the
 * calling thread until it returns true or the time-out has passed, sleeping between tries.
 */
using System;
using System.Reflection;
using System.Threading;

namespace X.CommLib.Threader
{
    /// <summary>
    /// 简形线程操作类
    /// </summary>
    public static partial class SimpleThread
    {
        /// <summary>
        /// 执行线程操作【线程等待模式】
        /// </summary>
        /// <typeparam name="TOut">输出类型</typeparam>
        /// <param name="func">线程操作函数</param>
        /// <returns></returns>
        public static TOut RunThread<TOut>(RunSimpleThreadFunc<TOut> func)
        {
            FuncInvoker<TOut> invoker = new FuncInvoker<TOut>();
            invoker.func = func;
            TOut result = default(TOut);
            // The lambda writes the captured local on the worker thread. It is read only after
            // Join has returned, so the written value is visible. The null argument is ignored by
            // Invoke.
            RunAndWait(() => result = invoker.Invoke(null));
            return result;
        }
        
        /// <summary>
        /// 执行线程操作【线程等待模式】
        /// </summary>
        /// <param name="func">线程操作函数</param>
        /// <returns></returns>
        public static void RunThread(RunSimpleThreadFunc func)
        {
            ActionInvoker invoker = new ActionInvoker();
            invoker.func = func;
            RunAndWait(() => invoker.Invoke());
        }

        /// <summary>
        /// 执行线程操作【线程等待模式】
        /// </summary>
        /// <param name="func">线程操作函数</param>
        /// <param name="param">用户自定义添加参数</param>
        /// <returns></returns>
        public static TOut RunThread<TOut, TParam>(RunSimpleThreadFunc<TOut, TParam> func, TParam param)
        {
            ParamFuncInvoker<TOut, TParam> invoker = new ParamFuncInvoker<TOut, TParam>();
            invoker.func = func;
            invoker.param = param;
            // The result lives in the invoker and is read only after RunAndWait has joined the
            // thread.
            RunAndWait(invoker.Invoke);
            return invoker.result;
        }

        /// <summary>
        /// Runs the action on a thread of its own and waits for it; what it throws is thrown here.
        /// </summary>
        private static void RunAndWait(ThreadStart action)
        {
            // Set by the worker and read only after Join, so no extra locking is needed.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // Catching here keeps an exception from going unhandled on the worker thread,
                    // which would end the process.
                    error = e;
                }
            });
            thread.Start();
            thread.Join();
            if (error != null)
            {
                // The original exception becomes InnerException, so its type and stack trace are
                // kept.
                throw new TargetInvocationException(error);
            }
        }

        /// <summary>
        /// 运行委托以确保在规定时间内完成
        /// </summary>
        /// <param name="function">需要检测的委托</param>
        /// <param name="timeOut">超时时间</param>
        /// <param name="span">检测间隔时间，若为Null，则默认为100毫秒</param>
        /// <returns>返回函数的执行结果</returns>
        public static void RunFunction(Function<bool> function, TimeSpan timeOut, TimeSpan? span = null)
        {
            FunctionAdapter adapter = new FunctionAdapter();
            adapter.function = function;
            // The adapter ignores its bool argument, so false only fills the parameter slot.
            RunFunction<bool>(adapter.Invoke, false, timeOut, span);
        }

        /// <summary>
        /// 运行委托以确保在规定时间内完成
        /// </summary>
        /// <typeparam name="T">参数类型</typeparam>
        /// <param name="function">需要运行的委托</param>
        /// <param name="param">用户自定义添加参数</param>
        /// <param name="timeOut">超时时间</param>
        /// <param name="span">检测间隔时间，若为Null，则默认为100毫秒</param>
        /// <returns>返回函数的执行结果</returns>
        public static void RunFunction<T>(Function<bool, T> function, T param, TimeSpan timeOut, TimeSpan? span = null)
        {
            // A null function returns at once, without waiting.
            if (function != null)
            {
                // Time is measured with DateTime.Now, so a change to the system clock shortens or
                // lengthens the wait.
                DateTime creatTime = DateTime.Now;
                while (true)
                {
                    // The function runs at least once, even with a zero time-out. With 250 ms and
                    // the default span, it runs at about 0, 100, 200 and 300 ms; the fourth call
                    // sees 300 >= 250 and stops. The caller is not told whether it timed out.
                    bool result = function(param);
                    if (result)
                    {
                        break;
                    }
                    else
                    {
                        TimeSpan actuallySpan = (DateTime.Now - creatTime);
                        if (actuallySpan >= timeOut)
                        {
                            break;
                        }
                        else
                        {
                            if (span == null)
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                            else
                            {
                                // The cast truncates, so a span of 1.9 ms sleeps for 1 ms.
                                System.Threading.Thread.Sleep((int)span.Value.TotalMilliseconds);
                            }
                        }
                    }
                    
                }
            }
        }
        #region
        /// <summary>
        /// Carries the delegate into the thread body, so the worker lambda needs no parameters.
        /// </summary>
        private sealed class FuncInvoker<TOut>
        {
            public RunSimpleThreadFunc<TOut> func;

            public TOut Invoke(object param)
            {
                return func();
            }
        }

        private sealed class ActionInvoker
        {
            public RunSimpleThreadFunc func;

            public bool Invoke()
            {
                func();
                return true;
            }
        }

        private sealed class ParamFuncInvoker<TOut, TParam>
        {
            public TOut result;
            public Exception error;
            public RunSimpleThreadFunc<TOut, TParam> func;
            public TParam param;

            public void Invoke()
            {
                result = func(param);
            }
        }

        private sealed class FunctionAdapter
        {
            public Function<bool> function;
            /// <summary>
            /// The bool argument only fits RunFunction&lt;bool&gt;'s delegate shape and is not
            /// used.
            /// </summary>
            public bool Invoke(bool x)
            {
                return function();
            }
        }
        #endregion
    }



}
