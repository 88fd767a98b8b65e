/*
 * Specializes the locked connection factory for SQLite. The connection string is built once from
 * the path, password and auto-create flag, and every CreateConnection call returns a new, unopened
 * SQLiteConnection that uses it. All these connections are guarded by the base factory's single
 * lock. The RunSql overloads fix the transaction and command types to the SQLite ones and pass the
 * other arguments on unchanged.
 */
using System.Data.SQLite;
using X.CommLib.Functions;

namespace X.CommLib.DataBase.DataBaseLockers
{
    /// <summary>
    ///     SQLite数据库
    /// </summary>
    public class SqliteLockedConnectionFactory : DataBaseLockedConnectionFactory<SQLiteConnection>
    {
        private readonly string _connectionString;

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="dbPath">数据库路径</param>
        /// <param name="dbPass">数据库密码</param>
        /// <param name="autoCreate">否自动创建</param>
        public SqliteLockedConnectionFactory(string dbPath, string dbPass, bool autoCreate = false)
        {
            _connectionString = SqliteTools.SqliteConnectionString(dbPath, dbPass, autoCreate);
        }

        /// <summary>
        ///     创建数据库连接
        /// </summary>
        protected override SQLiteConnection CreateConnection()
        {
            return new SQLiteConnection(_connectionString);
        }

        /// <summary>
        ///     执行Sql
        /// </summary>
        public TOut RunSql<TOut>(DataBaseTools.RunSqlFunc<TOut, SQLiteConnection, SQLiteTransaction> func,
            bool readOnly = true, bool needTranscation = true)
        {
            return RunSql<TOut, SQLiteTransaction>(func, readOnly, needTranscation);
        }

        /// <summary>
        ///     执行Sql
        /// </summary>
        public TOut RunSQlCommand<TOut>(DataBaseTools.RunSqlCommandFunc<TOut, SQLiteCommand> func, bool readOnly = true,
            bool needTranscation = true)
        {
            return RunSQlCommand<TOut, SQLiteTransaction, SQLiteCommand>(func, readOnly, needTranscation);
        }
    }
}
