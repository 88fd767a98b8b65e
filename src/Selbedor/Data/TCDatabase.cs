using System;
using System.Data;
using System.Collections.Generic;

namespace SelbeDor.Data
{
    /// <summary>
    /// Base connector. Every virtual member only returns a fixed value, so callers get real
    /// database work only through a derived connector such as TCSqlDatabase.
    /// </summary>
    public class TCDatabase
    {
        #region Virtual Method

        /// <summary>
        /// 打开数据库连接
        /// 派生类在此方法中打开实际的数据库连接实例
        /// </summary>
        public virtual void Open(string connString)
        {
            return;
        }

        /// <summary>
        /// 关闭数据库连接
        /// 派生类在此方法中关闭实际的数据库连接实例
        /// </summary>
        public virtual void Close()
        {
            return;
        }

        /// <summary>
        /// 切换数据库
        /// </summary>
        /// <param name="dbName"></param>
        public virtual void SwitchDatabase(string dbName)
        {
            return;
        }

        public virtual void UpdateDataTable(string cmdLine, ref DataTable dt)
        {
            return;
        }

        public virtual bool TableExists(string tableName)
        {
            // A connector that does not override this reports every table as present for any name,
            // including null.
            return true;
        }

        public virtual void DropTable(string tableName)
        {
            return;
        }

        public virtual void CreateNewTable(string script)
        {
            return;
        }

        public virtual int GetCountFromSqlCommand(string cmdLine)
        {
            return 0;
        }

        public virtual void EnableImprotFunction()
        {
            return;
        }

        /// <summary>
        /// 执行非查询语句
        /// </summary>
        /// <param name="cmdLine">非查询语句</param>
        /// <returns>-1：出错；其它：执行的条数</returns>
        public virtual int ExecuteNonQuery(string cmdLine)
        {
            // Per the summary, -1 means an error. The base returns 0, which reads as zero rows
            // affected, not as a failure.
            return 0;
        }

        /// <summary>
        /// 执行 Sql 命令，并返回一个数据集
        /// </summary>
        /// <param name="cmdLine">Sql 命令</param>
        /// <returns></returns>
        public virtual DataSet ExecuteDataSetSqlCommand(string cmdLine)
        {
            // The base never builds a result, so callers must handle null here and from
            // ExecuteDataTableSqlCommand.
            return null;
        }

        /// <summary>
        /// 执行 Sql 命令，返回数据表
        /// </summary>
        /// <param name="cmdLine"></param>
        /// <returns></returns>
        public virtual DataTable ExecuteDataTableSqlCommand(string cmdLine)
        {
            return null;
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="cmdGroup"></param>
        public virtual void ExecuteTransaction(List<string> cmdGroup)
        {
            return;
        }

        public virtual bool ExecuteSqlCommandWithBoolResult(string cmdLine)
        {
            // Answers true for any command text, including null or empty.
            return true;
        }

        public virtual int ExecuteSqlCommandWithIntResult(string cmdLine)
        {
            return 0;
        }


        /// <summary>
        /// 生成查询第一条记录的 Sql 命令
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public virtual string CommandOfGetFirstRow(string tableName)
        {
            // Null from the base means no command was produced, so check the result before
            // executing it.
            return null;
        }

        #endregion Virtual Method

        #region Common Method

        public static string GetDataRowStringValue(DataRow row, string colName)
        {
            return SelbeDor.MarketingPlatform.SMS.Data.DbAccess.GetDataRowStringValue(row, colName);
        }

        public static DateTime GetDataRowDateTimeValue(DataRow row, string colName)
        {
            return SelbeDor.MarketingPlatform.SMS.Data.DbAccess.GetDataRowDateTimeValue(row, colName);
        }

        public static Int32 GetDataRowIntValue(DataRow row, string colName)
        {
            return SelbeDor.MarketingPlatform.SMS.Data.DbAccess.GetDataRowIntValue(row, colName);
        }

        public static T GetDataRowEnumValue<T>(DataRow row, string colName)
        {
            return SelbeDor.MarketingPlatform.SMS.Data.DbAccess.GetDataRowEnumValue<T>(row, colName);
        }

        public static bool GetDataRowBoolValue(DataRow row, string colName)
        {
            // An empty cell reads as false.
            object value = row[colName];
            return value != DBNull.Value && Convert.ToBoolean(value);
        }

        /// <summary>
        /// The count that a SELECT COUNT(*) table holds in its first cell.
        /// </summary>
        public static Int32 GetCountFromDataTable(DataTable dt)
        {
            return dt == null || dt.Rows.Count == 0 ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// An Access file's table as SQL Server reaches it (OPENDATASOURCE over Jet).
        /// </summary>
        public static string BuildOutAccessTableNameForSqlServer(string fileName, string tableName)
        {
            return string.Format("OPENDATASOURCE('Microsoft.Jet.OLEDB.4.0','Data Source=\"{0}\"')...[{1}]", fileName, tableName);
        }

        /// <summary>
        /// Another Access file's table as Access reaches it.
        /// </summary>
        public static string BuildOutAccessTableNameForAccess(string fileName, string tableName)
        {
            return string.Format("[{0}].[{1}]", fileName, tableName);
        }

        #endregion Common Method

        public TCDatabase()
        {
        }
    }
}
