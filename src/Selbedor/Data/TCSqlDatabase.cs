using System.Data;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SelbeDor.Data
{
    /// <summary>
    /// SQL Server connector. The connection and connection string are protected, so subclasses can
    /// read them directly. GetCountFromSqlCommand, UpdateDataTable, ExecuteSqlCommandWithIntResult
    /// and CommandOfGetFirstRow are not overridden here, so they return the base values.
    /// </summary>
    public class TCSqlDatabase : TCDatabase
    {
        #region Field

        protected SqlConnection databaseConnection;
        protected string _connectionString;

        #endregion Field

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCSqlDatabase()
        {
        }

        #region Virtual Method

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(string connString)
        {
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Close()
        {
        }

        /// <summary>
        /// 切换数据库
        /// </summary>
        /// <param name="dbName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SwitchDatabase(string dbName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TableExists(string tableName)
        {
            // Answers true for any name, so logic that creates a missing table never takes that
            // branch here.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DropTable(string tableName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateNewTable(string script)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EnableImprotFunction()
        {
        }

        /// <summary>
        /// 执行非查询语句
        /// </summary>
        /// <param name="cmdLine">非查询语句</param>
        /// <returns>-1：出错；其它：执行的条数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int ExecuteNonQuery(string cmdLine)
        {
            // Under the summary's convention, 0 means no rows were affected rather than an error.
            return 0;
        }

        /// <summary>
        /// 执行 Sql 语句，并返回一个数据集
        /// </summary>
        /// <param name="cmdLine">Sql 语句</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataSet ExecuteDataSetSqlCommand(string cmdLine)
        {
            return null;
        }

        /// <summary>
        /// 执行 Sql 命令，返回数据表
        /// </summary>
        /// <param name="cmdLine"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataTable ExecuteDataTableSqlCommand(string cmdLine)
        {
            return null;
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="cmdGroup"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExecuteTransaction(List<string> cmdGroup)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ExecuteSqlCommandWithBoolResult(string cmdLine)
        {
            // Answers true regardless of cmdLine.
            return true;
        }

        #endregion Virtual Method
    }
}
