/*
 * Holds one reader or writer acquisition of a shared ReaderWriterLock. The lock is taken in the
 * constructor on the calling thread and given back by Close or Dispose. Because ReaderWriterLock
 * ownership belongs to threads, the locker has to be closed on the thread that created it; Close
 * checks which kind of lock the current thread holds and releases one level of it.
 */
using System;
using System.Threading;
using X.CommLib.Aop;

namespace X.CommLib.DataBase.DataBaseLockers
{
    /// <summary>
    ///     数据库读写锁
    /// </summary>
    public class DataBaseLocker : IDisposable
    {
        /// <summary>
        ///     数据锁
        /// </summary>
        private readonly ReaderWriterLock _dbReaderWriterLock;

        /// <summary>
        ///     线程id
        /// </summary>
        private readonly int _threadId;

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="getReadLocker">是否获取读锁</param>
        /// <param name="readerWriterLock">使用的锁</param>
        /// <param name="millisecondsTimeout">等待超时时间</param>
        public DataBaseLocker(bool getReadLocker, ReaderWriterLock readerWriterLock, int millisecondsTimeout = -1)
        {
            // This lock is shared with every locker from the same factory. With the default
            // timeout of -1, the Acquire call below waits indefinitely; a finite timeout that
            // expires makes it throw ApplicationException.
            _dbReaderWriterLock = readerWriterLock;    //获得锁

            // Recorded only for the log lines.
            _threadId = Thread.CurrentThread.ManagedThreadId;

            //获取读取锁
            if (getReadLocker)
                _dbReaderWriterLock.AcquireReaderLock(millisecondsTimeout);

            //获取写入所
            else
                _dbReaderWriterLock.AcquireWriterLock(millisecondsTimeout);

            Console.WriteLine(string.Format("[Lock Create] [{0}] Thread Id:{1} IsIdleLock:{2} LockCount:{3}",
               getReadLocker ? "ReaderLocker" : "WriterLocker", _threadId,
               _dbReaderWriterLock.IsReaderLockHeld ? "Reader locker" : "Writer locker",
               _dbReaderWriterLock.WriterSeqNum));
        }

        /// <summary>
        ///     关闭写入锁
        ///     释放当前写所有权，并将其释放给下一个等待写入的线程
        ///     所谓的等待线程是 一个一个执行的 直到该线程执行完成 退出 下一个线程才会获取这个锁
        /// </summary>
        /// 作用是在当前线程退出之前 其余等待该锁的线程 全部处于休眠状态 不会继续操作资源
        public void Close()
        {
            if (null == _dbReaderWriterLock) return;

            TraceBuilder.RuntimeExecute(() =>
            {
                Thread.Sleep(1);

                // Both checks look at the current thread only, so nothing is released when this
                // runs on another thread. Each Release call drops one level of a nested
                // acquisition.
                if (_dbReaderWriterLock.IsWriterLockHeld)
                    _dbReaderWriterLock.ReleaseWriterLock();

                if (_dbReaderWriterLock.IsReaderLockHeld)
                    _dbReaderWriterLock.ReleaseReaderLock();

                Console.WriteLine(string.Format("[Release Lock] [{0}] Thread Id:{1}",
                    _dbReaderWriterLock.IsReaderLockHeld ? "ReaderLocker" : "WriterLocker", _threadId.ToString()));

            }, name: $"Closed {ToString()}");
        }

        /// <summary>
        ///     释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        ///     释放资源
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Close();
        }
    }
}
