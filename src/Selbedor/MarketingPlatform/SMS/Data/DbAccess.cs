/*
 * Provides a base data-access class whose query and update methods are virtual and return fixed
 * failure values (-1, null, false or 0) until a database-specific subclass overrides them. The
 * non-virtual helpers build on those overrides. The result wrappers turn ExecuteNonQuery's count
 * into an int, a bool or a message. AlterTable combines ExistField and AddField, and CreateTable
 * runs the text from BuildCreateTableScript. The static helpers read typed values from DataRow
 * cells, mapping DBNull to a default, and format times for SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    /// <summary>
    /// 数据库访问类 ，此类专为对数据库进行组合查询和更新、在查询时如果没有匹配的数据将返回null
    /// </summary>
    public class DbAccess : IDbAccess
    {
        string _connectionString = "";
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        #region Query Commands

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <returns></returns>
        public virtual int ExecuteNonQuery(string sqlCommand)
        {
            // The base returns -1, which the wrappers below read as failure; SqliteDbAccess's
            // override returns the affected-row count instead.
            return -1;
        }

        /// <summary>
        /// 执行SQL语句，返回首行首列数据
        /// </summary>
        /// <returns>返回首行首列数据，如果没有数据返回null，并非int类型</returns>
        public virtual object ExecuteScalar(string sqlCommand)
        {
            return null;
        }

        /// <summary>
        /// 使用Sql语句返回一个DataTable对象
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        public virtual DataTable ExecuteWithDataTable(string sqlCommand)
        {
            return null;
        }

        public virtual int ExecuteNonQuery(DbSqlCommand sqlCommand)
        {
            return -1;
        }

        public virtual DataTable ExecuteWithDataTable(DbSqlCommand sqlCommand)
        {
            return null;
        }

        /// <summary>
        /// Hands the DataTable from the parameterized ExecuteWithDataTable straight to converter,
        /// so converter receives null after a failed query (and always in this base class) and has
        /// to handle it.
        /// </summary>
        public T GetSingleResult<T>(DbSqlCommand sqlCommand, Func<DataTable, T> converter)
        {
            return converter(ExecuteWithDataTable(sqlCommand));
        }


        /// <summary>
        /// 更新数据库的表操作
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="callFunc"></param>
        /// <param name="targetData"></param>
        /// <returns></returns>
        public virtual bool UpdateWithDelegate(string sqlCommand, DataRowValueHandleEx callFunc, object targetData)
        {
            return false;
        }

        public virtual int UpdateWithTransaction(string sqlCommand, DataRowValueHandle callFunc, object[] targetGroupData)
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// 使用事务执行
        /// </summary>
        /// <param name="cmdLine"></param>
        /// <returns></returns>
        public int ExecuteNonQueryWithIntResult(string cmdLine)
        {
            // Passes ExecuteNonQuery's count through unchanged. With SqliteDbAccess that is the
            // affected-row count, or -1 after an exception.
            int rlt = 0;
            int? result = this.ExecuteNonQuery(cmdLine);
            if (result != null) rlt = (int)result;
            return rlt;
        }

        /// <summary>
        /// 使用事务执行
        /// </summary>
        /// <param name="cmdLine"></param>
        /// <returns></returns>
        public bool ExecuteNonQueryWithBooleanResult(string cmdLine)
        {
            int result = this.ExecuteNonQueryWithIntResult(cmdLine);
            // Zero counts as success, so a statement that changes no rows still gives true; only a
            // negative count such as -1 gives false.
            if (result >= 0) return true;
            return false;
        }

        /// <summary>
        /// 执行SQL语句，如果执行正确返回null,否则返回错误消息文本
        /// </summary>
        /// <param name="cmdLine"></param>
        /// <returns></returns>
        public string ExecuteNonQueryWithStringResult(string cmdLine)
        {
            int result = this.ExecuteNonQueryWithIntResult(cmdLine);
            // A negative count gives this fixed text rather than the underlying error message.
            if (result >= 0) return null;
            return "执行失败！";
        }

        /// <summary>
        /// 检查这个表是否存在
        /// </summary>
        /// <param name="tbName"></param>
        /// <returns></returns>
        public virtual bool ExistTable(string tbName)
        {
            string sqlCmd = "SELECT name FROM sysobjects";
            // Looks for a type 'U' row in the sysobjects catalog. Quotes are doubled, so O'Brien
            // becomes O''Brien inside the literal, and a null name searches for the empty name.
            // Any non-null first cell counts as found.
            sqlCmd += " WHERE type='U' AND name=N'" + (tbName ?? string.Empty).Replace("'", "''") + "'";
            object rltScalar = this.ExecuteScalar(sqlCmd);
            if (rltScalar == null) return false;
            return true;
        }

        #region 数据表的创建和修改方法

        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dcList"></param>
        public virtual void CreateTable(string tableName, DataColumn[] dcList)
        {
            // The base BuildCreateTableScript returns an empty string, so a subclass has to
            // override the script builder for this to create anything.
            this.ExecuteNonQuery(this.BuildCreateTableScript(tableName, dcList));
        }

        /// <summary>
        /// 创建表的语句
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dcList"></param>
        /// <returns></returns>
        protected virtual string BuildCreateTableScript(string tableName, DataColumn[] dcList)
        {
            return string.Empty;
        }


        /// <summary>
        /// 修改表结构，添加数据字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dcList"></param>
        public virtual void AlterTable(string tableName, DataColumn[] dcList)
        {
            // Adds only the columns ExistField reports as missing, one call per column in array
            // order, and leaves existing columns unchanged. With the base ExistField always
            // returning true nothing is added; a null array throws.
            foreach (DataColumn col in dcList)
            {
                if (this.ExistField(tableName, col.ColumnName) == false)
                {
                    this.AddField(tableName, col);
                }
            }
        }

        /// <summary>
        /// 检查字段是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected virtual bool ExistField(string tableName, string fieldName)
        {
            return true;
        }

        /// <summary>
        /// 添加一个字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldColumn"></param>
        protected virtual void AddField(string tableName, DataColumn fieldColumn)
        {
            return ;
        }
        #endregion 数据表的创建和修改方法

        #region 实现数值转换或IO上的共同要素。


        public static string GetDataRowStringValue(DataRow row, string colName)
        {
            // A colName the row does not have makes the indexer throw. DBNull maps to null and any
            // other value to its ToString text.
            if (row[colName] == DBNull.Value) return null;
            return row[colName].ToString();
        }

        public static DateTime GetDataRowDateTimeValue(DataRow row, string colName)
        {
            // DBNull gives new DateTime(), which equals DateTime.MinValue, so callers can test for
            // that value to spot a missing time.
            if (row[colName] == DBNull.Value) return new DateTime();
            return Convert.ToDateTime(row[colName]);
        }

        public static int GetDataRowIntValue(DataRow row, string colName)
        {
            // DBNull gives 0. Otherwise Convert.ToInt32 rounds non-integral numbers and parses
            // numeric text, and it throws on text such as "abc".
            if (row[colName] == DBNull.Value) return 0;
            return Convert.ToInt32(row[colName]);
        }

        public static T GetDataRowEnumValue<T>(DataRow row, string colName)
        {
            if (row[colName] == DBNull.Value) return default(T);
            // Enum.Parse accepts a member name or a number written as text, so a cell holding 2
            // gives the member with value 2. Names match case-sensitively, and an unknown name
            // throws.
            return (T)Enum.Parse(typeof(T), row[colName].ToString());
        }

        public static bool GetDataRowBoolValue(DataRow row, string colName)
        {
            if (row[colName] == DBNull.Value) return false;
            // Lowercases and trims first, so " Yes" reads as true. Integers are true only when
            // positive: "1" and "5" give true, while "0" and "-1" give false. Other text, such as
            // "y", gives false.
            string s = row[colName].ToString().ToLower().Trim();
            // bool typeOne
            switch (s)
            {
                case "true": return true;
                case "false": return false;
                case "yes": return true;
                case "no": return false;
            }
            // int Parse
            int rlt;
            if (int.TryParse(s, out rlt))
                return rlt > 0;
            // default is false;
            return false;
        }

        public static int GetCountFromDataTable(DataTable dt)
        {
            // Reads the first cell of the first row, as a SELECT count(*) returns it. A null table
            // or a table with no rows throws.
            return Convert.ToInt32(dt.Rows[0][0]);
        }


        public static string ToFormatDataTimeString(DateTime time)
        {
            // Uses a zero-padded 24-hour clock, so 2:05:09 PM appears as 14:05:09 in the time
            // part.
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion
    }
}
