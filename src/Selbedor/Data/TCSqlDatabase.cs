/*
 * Runs commands against SQL Server through one SqlConnection that Open creates and opens, and that
 * every other override uses. Except for Close, each member assumes Open has already run.
 * ExecuteNonQuery reports a SqlException as -1, while queries, TableExists and transactions let
 * exceptions propagate. UpdateDataTable, GetCountFromSqlCommand, ExecuteSqlCommandWithIntResult
 * and CommandOfGetFirstRow are not overridden, so they keep the base class's fixed results.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SelbeDor.Data
{
    public class TCSqlDatabase : TCDatabase
    {
        #region Field

        protected SqlConnection databaseConnection;
        protected string _connectionString;

        #endregion Field

        public TCSqlDatabase()
        {
        }

        #region Virtual Method

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public override void Open(string connString)
        {
            _connectionString = connString;
            databaseConnection = new SqlConnection(connString);
            databaseConnection.Open();
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public override void Close()
        {
            // The null check makes Close harmless before Open has run.
            if (databaseConnection != null)
                databaseConnection.Close();
        }

        /// <summary>
        /// 切换数据库
        /// </summary>
        /// <param name="dbName"></param>
        public override void SwitchDatabase(string dbName)
        {
            // ChangeDatabase needs the connection to be open.
            databaseConnection.ChangeDatabase(dbName);
        }

        public override bool TableExists(string tableName)
        {
            // The name is sent as a parameter. sys.tables covers only the current database, and a
            // match in any schema counts. COUNT(*) yields an int, so the cast holds.
            using (var command = new SqlCommand("SELECT COUNT(*) FROM sys.tables WHERE name = @name", databaseConnection))
            {
                command.Parameters.AddWithValue("@name", tableName);
                return (int)command.ExecuteScalar() > 0;
            }
        }

        public override void DropTable(string tableName)
        {
            // Brackets quote the name, and doubling "]" escapes it, so "a]b" becomes "[a]]b]". A
            // -1 from ExecuteNonQuery is not checked.
            ExecuteNonQuery("DROP TABLE [" + tableName.Replace("]", "]]") + "]");
        }

        public override void CreateNewTable(string script)
        {
            // The script runs unchanged, and a SqlException shows only as an ignored -1.
            ExecuteNonQuery(script);
        }

        public override void EnableImprotFunction()
        {
            // Lets OPENDATASOURCE read Access files (BuildOutAccessTableNameForSqlServer).
            ExecuteNonQuery("EXEC sp_configure 'show advanced options', 1; RECONFIGURE; EXEC sp_configure 'Ad Hoc Distributed Queries', 1; RECONFIGURE;");
        }

        /// <summary>
        /// 执行非查询语句
        /// </summary>
        /// <param name="cmdLine">非查询语句</param>
        /// <returns>-1：出错；其它：执行的条数</returns>
        public override int ExecuteNonQuery(string cmdLine)
        {
            // Only SqlException is caught. For example, the InvalidOperationException from a
            // closed connection still propagates. SqlCommand also returns -1 for statements other
            // than INSERT, UPDATE and DELETE.
            try
            {
                using (var command = new SqlCommand(cmdLine, databaseConnection))
                    return command.ExecuteNonQuery();
            }
            catch (SqlException)
            {
                return -1;
            }
        }

        /// <summary>
        /// 执行 Sql 语句，并返回一个数据集
        /// </summary>
        /// <param name="cmdLine">Sql 语句</param>
        /// <returns></returns>
        public override DataSet ExecuteDataSetSqlCommand(string cmdLine)
        {
            var dataSet = new DataSet();
            // Fill adds one DataTable for each result set the command returns.
            using (var adapter = new SqlDataAdapter(cmdLine, databaseConnection))
                adapter.Fill(dataSet);
            return dataSet;
        }

        /// <summary>
        /// 执行 Sql 命令，返回数据表
        /// </summary>
        /// <param name="cmdLine"></param>
        /// <returns></returns>
        public override DataTable ExecuteDataTableSqlCommand(string cmdLine)
        {
            var table = new DataTable();
            using (var adapter = new SqlDataAdapter(cmdLine, databaseConnection))
                adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="cmdGroup"></param>
        public override void ExecuteTransaction(List<string> cmdGroup)
        {
            // If any command throws, disposing the transaction without Commit rolls back every
            // command run before it.
            using (SqlTransaction transaction = databaseConnection.BeginTransaction())
            {
                foreach (string cmdLine in cmdGroup)
                {
                    // The transaction must be passed to each command, because SqlConnection
                    // refuses commands that are not enlisted while a transaction is pending.
                    using (var command = new SqlCommand(cmdLine, databaseConnection, transaction))
                        command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Whether the command's first value is true (or a non-zero number).
        /// </summary>
        public override bool ExecuteSqlCommandWithBoolResult(string cmdLine)
        {
            using (var command = new SqlCommand(cmdLine, databaseConnection))
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar gives null when there are no rows and DBNull when the first value
                // is NULL, and both read as false. An int 0 gives false and 5 gives true.
                return value != null && value != DBNull.Value && Convert.ToBoolean(value);
            }
        }

        #endregion Virtual Method
    }
}
