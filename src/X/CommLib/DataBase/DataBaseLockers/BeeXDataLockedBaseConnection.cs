/*
 * Typed view of a locked connection. The base takes the reader or writer lock when constructed and
 * holds it until Dispose, and GetConnection hands out the wrapped connection as T.
 */
using System.Data;
using System.Data.Common;

namespace X.CommLib.DataBase.DataBaseLockers
{
    /// <summary>
    ///     Base连接类
    /// </summary>
    /// <typeparam name="T">连接类型</typeparam>
    public class BeeXDataLockedBaseConnection<T> : DataBaseLockedConnection
    {
        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="baseLockerFactory">数据库读写锁工厂</param>
        /// <param name="createReadLock">是否为读锁</param>
        public BeeXDataLockedBaseConnection(IDbConnection dbConnection, DataBaseLockerFactory baseLockerFactory, bool createReadLock)
            : base(dbConnection, baseLockerFactory, createReadLock)
        {
        }

        /// <summary>
        ///     获得数据库连接
        /// </summary>
        /// <param name="open">是否打开</param>
        public T GetConnection(bool open)
        {
            // The wrapped connection must be both a DbConnection and a T, or these casts throw
            // InvalidCastException. When open is set, the connection is opened before it is
            // returned.
            var connect = ((DbConnection)Connection);

            var dataConnection = ((T)((object)connect));

            if (!open) return dataConnection;

            connect.Open();

            return dataConnection;
        }
    }
}
