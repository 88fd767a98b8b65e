/*
 * Represents one database table by pairing its name with a connector. Initialize stores both and
 * then runs the VerifyTableStruct hook, which derived tables can override to check the structure.
 * QueryCount counts rows by running SELECT COUNT(*) through the connector and reading the first
 * cell of the result.
 */
using System.Data.SqlClient;

namespace SelbeDor.Data
{
    public class TCBaseTable
    {
        #region Field

        private string _tableName;
        private TCDatabase _dbConn;
        private int _shortLength;
        protected int _longLength;

        #endregion Field

        #region Property

        /// <summary>
        /// 数据表名称
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            protected set { _tableName = value; }
        }

        /// <summary>
        /// 数据库连接器
        /// </summary>
        public TCDatabase DbConnection
        {
            get { return _dbConn; }
            protected set { _dbConn = value; }
        }

        /// <summary>
        /// 短字符串长度
        /// </summary>
        public int ShortLength
        {
            get { return _shortLength; }
            protected set { _shortLength = value; }
        }

        /// <summary>
        /// 长字符串长度
        /// </summary>
        public int LongLength
        {
            get { return _longLength; }
            protected set { _longLength = value; }
        }

        #endregion Property

        #region Public Method

        public TCBaseTable()
        {
        }

        /// <summary>
        /// 初始化表结构
        /// </summary>
        /// <param name="dbConn">数据库连接</param>
        /// <param name="tbName">数据表名</param>
        public virtual void Initialize(TCDatabase dbConn, string tbName)
        {
            // Both are assigned before VerifyTableStruct runs, so an override can already query
            // the table through them.
            DbConnection = dbConn;
            TableName = tbName;
            VerifyTableStruct();
        }

        /// <summary>
        /// 验证表结构是否有效
        /// </summary>
        protected virtual void VerifyTableStruct()
        {
        }

        /// <summary>
        /// 查询记录条数
        /// </summary>
        /// <returns></returns>
        public virtual int QueryCount()
        {
            // The name is appended without brackets, so TableName "Orders" gives "SELECT COUNT(*)
            // FROM Orders".
            return QueryCount("SELECT COUNT(*) FROM " + TableName);
        }

        /// <summary>
        /// 查询记录条数
        /// </summary>
        /// <param name="sqlCmd">Sql 语句</param>
        /// <returns></returns>
        public virtual int QueryCount(string sqlCmd)
        {
            // The base TCDatabase returns a null table, and GetCountFromDataTable turns a null or
            // row-less result into 0. DbConnection is null until Initialize runs, so calling this
            // earlier throws NullReferenceException.
            return TCDatabase.GetCountFromDataTable(DbConnection.ExecuteDataTableSqlCommand(sqlCmd));
        }

        #endregion Public Method
    }
}
