using System.Data.Common;

namespace X.CommLib.DataBase.DataBaseLockers
{
    /// <summary>
    ///     带锁的连接数据库工厂
    /// </summary>
    public abstract class DataBaseLockedConnectionFactory<T>
        where T : DbConnection
    {
        /// <summary>
        ///     数据库读写锁工厂
        /// </summary>
        private readonly DataBaseLockerFactory _dataBaseLockerFactory = new DataBaseLockerFactory();

        /// <summary>
        ///     创建一个数据库连接
        /// </summary>
        protected abstract T CreateConnection();

        /// <summary>
        ///     创建数据库连接
        /// </summary>
        /// <param name="createReadLock">是否创建读锁</param>
        public BeeXDataLockedBaseConnection<T> CreateConnection(bool createReadLock)
        {
            // Each factory owns one lock factory, so only connections created by the same factory
            // instance exclude each other. The returned object holds its lock until disposed.
            return new BeeXDataLockedBaseConnection<T>(CreateConnection(), _dataBaseLockerFactory, createReadLock);
        }

        /// <summary>
        ///     获得带锁的数据库连接: the lock is held until the connection is disposed
        /// </summary>
        /// <param name="readOnly">是否只读（读锁）</param>
        public T GetConnection(bool readOnly)
        {
            var locked = CreateConnection(readOnly);
            var connection = locked.GetConnection(false);
            System.EventHandler release = null;
            release = (sender, e) =>
            {
                // Disposing the locked connection disposes this one again, so the handler goes first.
                connection.Disposed -= release;
                locked.Dispose();
            };
            connection.Disposed += release;
            return connection;
        }

        /// <summary>
        ///     执行Sql
        /// </summary>
        public TOut RunSql<TOut, TTransaction>(DataBaseTools.RunSqlFunc<TOut, T, TTransaction> func,
            bool readOnly = true, bool needTranscation = true)
            where TTransaction : DbTransaction
        {
            // readOnly selects a reader lock, and false selects the exclusive writer lock.
            return DataBaseTools.RunSql<TOut, T, TTransaction>(this, func, readOnly, needTranscation);
        }

        /// <summary>
        ///     执行Sql
        /// </summary>
        public TOut RunSQlCommand<TOut, TTransaction, TCommand>(DataBaseTools.RunSqlCommandFunc<TOut, TCommand> func, bool readOnly = true,
            bool needTranscation = true)
            where TTransaction : DbTransaction
            where TCommand : DbCommand
        {
            // The transaction argument is not passed on; the command comes from CreateCommand cast
            // with as, so a mismatched TCommand reaches func as null.
            DataBaseTools.RunSqlFunc<TOut, T, TTransaction> wrapFunc = (conn, tran) => func(conn.CreateCommand() as TCommand);

            return DataBaseTools.RunSql<TOut, T, TTransaction>(this, wrapFunc, readOnly, needTranscation);
        }
    }
}
