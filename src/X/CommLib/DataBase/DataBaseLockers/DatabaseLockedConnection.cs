using System;
using System.Data;
using System.Threading;

namespace X.CommLib.DataBase.DataBaseLockers
{
    /// <summary>
    ///     带锁的数据库连接
    /// </summary>
    public class DataBaseLockedConnection : IDisposable
    {
        /// <summary>
        ///     数据库锁
        /// </summary>
        private readonly DataBaseLocker _baseLocker;

        /// <summary>
        ///     数据库锁连接
        /// </summary>
        private readonly IDbConnection _dbConnection;

        /// <summary>
        ///     连接数据库
        /// </summary>
        public IDbConnection Connection
        {
            get
            {
                return _dbConnection;
            }
        }

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="baseLockerFactory">数据库读写锁工厂</param>
        /// <param name="createReadLock">是否为读锁</param>
        public DataBaseLockedConnection(IDbConnection dbConnection, DataBaseLockerFactory baseLockerFactory, bool createReadLock)
        {
            // The lock is taken in the constructor, which blocks until it is granted.
            // ReaderWriterLock belongs to the acquiring thread, so Dispose must run on that same
            // thread.
            _baseLocker = createReadLock ? baseLockerFactory.CreateDBReaderLock() : baseLockerFactory.CreateDBWriterLock();

            _dbConnection = dbConnection;
        }

        /// <summary>
        ///     关闭连接
        /// </summary>
        public void Close()
        {
            // Closes only the connection; the lock stays held until Dispose.
            _dbConnection.Close();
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
            //wait other thread release lock
            Thread.Sleep(10);

            // The connection is disposed before the lock is released, so no other holder gets the
            // lock while this connection is still live.
            _dbConnection.Dispose();
            _baseLocker.Dispose();
        }
    }
}
