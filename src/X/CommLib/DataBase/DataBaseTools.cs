/*
 * Static ADO.NET helpers that work on any DbConnection. They read table and column metadata, build
 * index SQL, log a provider's schema, and wrap a caller's delegate in connection opening and
 * transaction handling. The RunSql and RunSqlCommand overloads share one pattern: open the
 * connection only when NeedOpenConnection reports it closed, run the delegate, commit or roll back
 * where they own a transaction, and close the connection again only if they opened it. Overloads
 * taking a DataBaseLockedConnectionFactory first fetch a connection with a shared or exclusive
 * lock and dispose it when done. The metadata lookups query the connection as given, so it must
 * already be open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Text;
using X.CommLib.DataBase.DataBaseLockers;
using X.Log;

namespace X.CommLib.DataBase
{
    public static partial class DataBaseTools
    {
        /// <summary>
        /// 检查连接是否需要打开。
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>返回 true 表示需要打开 false 则已经打开了</returns>
        public static bool NeedOpenConnection(IDbConnection connection)
        {
            // Delegates to the state overload, so a null connection throws NullReferenceException
            // here before any state is read.
            return NeedOpenConnection(connection.State);
        }

        public static bool NeedOpenConnection(ConnectionState connectionState)
        {
            // Only Closed counts as needing Open. Broken, or a flags combination such as
            // Open|Executing, returns false, so callers leave those connections as they are.
            return connectionState == ConnectionState.Closed;
        }

        #region 获取数据库信息函数


        /// <summary>
        /// 查询表列信息
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static TableColumnInfo[] GetTableColumnInfos(DbConnection conn, string tableName)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {

                // The always-false predicate returns no rows but still yields the column schema.
                // tableName goes into the text as given, so "T" gives select * from T where 1!=1.
                cmd.CommandText = string.Format("select * from {0} where 1!=1", tableName); ;

                DataTable metaInfo;
                // Closed at once, so the table can be altered on the same connection afterwards.
                using (var r = cmd.ExecuteReader())
                    metaInfo = r.GetSchemaTable();

                // One entry per schema row, in the column order of the table.
                TableColumnInfo[] columns = new TableColumnInfo[metaInfo.Rows.Count];

                for (int i = 0; i < metaInfo.Rows.Count; i++)
                {
                    var row = metaInfo.Rows[i];
                    // ProviderType is the provider's own numeric type code, while ColumnSize and
                    // AllowDBNull come from the standard schema-table columns.
                    var column = new TableColumnInfo
                    {
                        ColumnName = Convert.ToString(row["ColumnName"]),
                        Type = Convert.ToInt32(row["ProviderType"]),
                        Len = Convert.ToInt32(row["ColumnSize"]),
                        AllowNull = Convert.ToBoolean(row["AllowDBNull"])
                    };
                    columns[i] = column;
                }

                return columns;
            }

        }

        public static bool UserColumnIsExist(DbConnection conn,string tableName, string columnName)
        {
            var columns = GetTableColumnInfos(conn, tableName);

            // The match is case-insensitive in the current culture and exactly one match is
            // required. Two columns differing only in case, such as Name and NAME, therefore make
            // this false.
            var c = columns.Count(xc => xc.ColumnName.Equals(columnName, StringComparison.CurrentCultureIgnoreCase));

            return c == 1;
        }

        /// <summary>
        /// 获取所有用户表
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static string[] GetUserTableNames(DbConnection conn)
        {            
            // Whatever rows the provider's Tables collection returns are kept, with no filtering
            // by table type; GetSchema needs an open connection.
            DataTable dt = conn.GetSchema("Tables");

            List<string> names = new List<string>();

            foreach (DataRow row in dt.Rows)
            {
                names.Add(Convert.ToString(row["table_name"]));
            }

            return names.ToArray();
        }

        public static bool UserTableIsExist(DbConnection conn,string tableName)
        {
            var names = GetUserTableNames(conn) ;

            // Same rule as for columns: exactly one case-insensitive match, so two names differing
            // only in case give false.
            var c = names.Count(x => x.Equals(tableName, StringComparison.CurrentCultureIgnoreCase));

            return c == 1;
        }


        #endregion

        #region 创建数据库

        public static string GenerateCreateIndexSql(string idxName, string tableName, params string[] columnNames)
        {
            var columnNameSb = new StringBuilder();

            foreach (var c in columnNames)
            {
                // Each name gets a trailing comma, and the last one is trimmed below. For example,
                // ("ix", "T", "A", "B") gives CREATE UNIQUE INDEX 'ix' ON 'T' (A,B) ;
                columnNameSb.Append(string.Format("{0},", c));
            }

            // With no column names the builder is empty, and Remove(-1, 1) throws
            // ArgumentOutOfRangeException.
            columnNameSb.Remove(columnNameSb.Length - 1, 1);

            return string.Format("CREATE UNIQUE INDEX '{0}' ON '{1}' ({2}) ;", idxName, tableName, columnNameSb);
        }

        #endregion

        /// <summary>
        /// Logs the title, then one tab-separated line per row, then a divider. The cells array is
        /// reused for every row, since all rows share the column count; a DBNull cell prints as
        /// empty text.
        /// </summary>
        private static void OutputTable(string title, DataTable dataTable)
        {
            Log.Info(title);

            var colCount = dataTable.Columns.Count;

            var cells = new string[colCount];


            foreach (DataRow row in dataTable.Rows)
            {
                for (int i = 0; i < colCount; i++)
                {
                    cells[i] = row[i].ToString();
                }
                Log.Info(string.Join("\t", cells));
            }

            Log.Info("-----------------------------");
        }

        public static void OutputDBSchema(DbConnection dbConnection)
        {
            // GetSchema with no argument lists the metadata collections the provider supports;
            // each is logged as name = value pairs.
            var supportItems = dbConnection.GetSchema().Rows;
            foreach (DataRow row in supportItems)
            {
                Log.Info("------------------");
                foreach (DataColumn column in row.Table.Columns)
                {
                    Log.Info("{0} = {1}", column.ColumnName, row[column]);
                }
            }
            Log.Info("------------------");
            OutputTable("数据类型", dbConnection.GetSchema("DataTypes"));

            using (var dr = dbConnection.CreateCommand())
            {
                // Reads the reader schema of a table named dbxref, so this throws on a database
                // without that table.
                dr.CommandText = "select * from dbxref";

                var res = dr.ExecuteReader();

                DataTable metaInfo = res.GetSchemaTable();

                OutputTable("metaInfo", metaInfo);

                int i = 0;
                // Logs at most six schema rows: i is tested after a row is logged, and the loop
                // breaks once i reaches 5.
                foreach (DataRow row in metaInfo.Rows)
                {
                    Log.Info("*****************");
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        Log.Info("{0} = {1}", column.ColumnName, row[column]);
                    }

                    if (i == 5)
                    {
                        break;
                    }
                    ++i;
                }
            }
        }

        #region 连接执行

        /// <summary>
        /// 连接 执行 SQL
        /// </summary>
        /// <typeparam name="TOut"></typeparam>
        /// <typeparam name="TConnection"></typeparam>       
        /// <param name="connection"></param>
        /// <param name="func">返回true 提交，返回false回滚</param>
        /// <param name="transation"></param>
        /// <returns></returns>
        public static TOut RunSql<TOut, TConnection, TTransaction>(
                                                       TConnection connection,
                                                       RunSqlFunc<TOut, TConnection, TTransaction> func,
                                                       bool needTranscation = true)
            where TConnection : DbConnection
            where TTransaction : DbTransaction
        {
            bool open =  NeedOpenConnection(connection); //检查是否 需要打开并调用需要打开的
            if (open) { connection.Open(); }

            // The cast assumes the provider's BeginTransaction returns the TTransaction type the
            // caller named. Without a transaction, func receives null.
            TTransaction transation = needTranscation ? (TTransaction)connection.BeginTransaction() : null;
            try
            {
                TOut ret = func(connection, transation);
                // A throw from func or from Commit lands in the catch, which rolls back and
                // rethrows; the finally still closes a connection opened here.
                if (needTranscation) { transation.Commit(); }
                return ret;
            }
            catch (Exception e) // 回滚操作
            {
                if (needTranscation) { transation.Rollback(); }                
                throw e;
            }
            finally
            {
                //释放 连接
                if (open) { connection.Close(); }
            }
        }

        /// <summary>
        /// 连接工厂方式执行SQL
        /// </summary>
        /// <typeparam name="TOut"></typeparam>
        /// <typeparam name="TConnection"></typeparam>
        /// <param name="readOnly">为 了锁定：只读操作时需要进行共享锁定，其他情况需要进行排他锁定</param>
        /// <param name="connection"></param>
        /// <param name="func"></param>
        /// <param name="transation"></param>
        /// <returns></returns>
        public static TOut RunSql<TOut, TConnection, TTransaction>(DataBaseLockedConnectionFactory<TConnection> connection,
                                                      RunSqlFunc<TOut, TConnection, TTransaction> func,
                                                      bool readOnly = true,
                                                     bool needTranscation = true)
            where TConnection : DbConnection
            where TTransaction : DbTransaction
        {
            using (var conn = connection.GetConnection(readOnly))
            {
                // The first overload opens the factory's connection if it is closed and closes it
                // again, before the using disposes it.
                return RunSql<TOut, TConnection, TTransaction>(conn, func, needTranscation);
            }
        }
        #endregion

        #region 连接命令方式执行SQL

        public static T RunSqlCommand<T, TConnection, TTransaction, TCommand>(
                                                            DataBaseLockedConnectionFactory<TConnection> connection,
                                                            RunSqlCommandFunc<T, TCommand> func,
                                                            bool readOnly = true,
                                                            bool needTranscation = true)
            where TConnection : DbConnection
            where TTransaction : DbTransaction
            where TCommand : DbCommand
        {
            using (var conn = connection.GetConnection(readOnly))
            {
                // Resolves to the bool overload below, which never opens the connection: the
                // factory's connection comes closed, so it is opened here (the using closes it).
                if (NeedOpenConnection(conn)) { conn.Open(); }
                return
                    RunSqlCommand(conn, func, needTranscation);
            }
        }

        public static T RunSqlCommand<T, TConnection, TCommand>(
                                                          TConnection connection,
                                                          RunSqlCommandFunc<T, TCommand> func,
                                                          bool needTransaction = true)
            where TConnection : DbConnection
            where TCommand : DbCommand
        {
            // This overload never opens the connection: BeginTransaction and the command both need
            // it open already.
            var transaction = needTransaction ? connection.BeginTransaction() : null;
            try
            {
                T ret;
                using (DbCommand command = connection.CreateCommand())
                {
                    command.Transaction = transaction;

                    // The cast requires the provider's command type to be TCommand, e.g.
                    // OleDbCommand from an OleDbConnection. The command is disposed before Commit.
                    ret = func((TCommand)command);
                }

                transaction?.Commit();

                return ret;
            }
            catch (Exception e)
            {
                // With needTransaction false the transaction is null and nothing is rolled back,
                // so statements func already ran stay applied.
                transaction?.Rollback();
                throw e;
            }
        }

        public static TOut RunSqlCommand<TOut, TConnection, TTransaction, TCommand>(
                                                           TConnection connection,
                                                           RunSqlCommandFunc<TOut, TCommand> func,
                                                           TTransaction transaction = null)
            where TConnection : DbConnection
            where TTransaction : DbTransaction
            where TCommand : DbCommand
        {           
            var open = NeedOpenConnection(connection); //检查是否 需要打开并调用需要打开的
            if (open) { connection.Open(); }

            try
            {
                TOut ret;
                using (DbCommand command = connection.CreateCommand())
                {
                    // The caller's transaction (null by default) is only attached to the command;
                    // it is never committed or rolled back here, so its owner decides the outcome.
                    command.Transaction = transaction;

                    ret = func((TCommand)command);
                }

                return ret;
            }
            catch (Exception e) // 回滚操作
            {
                throw e;
            }
            finally
            {
                //释放 连接
                if (open) { connection.Close(); }
            }
        }

        #endregion

        /// <summary>
        /// 执行 SQL 的函数: the connection and the transaction (null without one)
        /// </summary>
        public delegate TOut RunSqlFunc<TOut, TConnection, TTransaction>(TConnection connection, TTransaction transaction);

        /// <summary>
        /// 执行命令的函数
        /// </summary>
        public delegate TOut RunSqlCommandFunc<TOut, TCommand>(TCommand command);

        private static string QuoteColumnName(string columnName)
        {
            // Wraps the name in square brackets; order becomes [order].
            return string.Format("[{0}]", columnName);
        }
    }
}
