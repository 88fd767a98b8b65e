/*
 * Builds and runs SQLite DDL from System.Data.DataColumn descriptions. Each column's .NET type
 * maps to a SQLite type name, and its nullability, uniqueness, maximum length and default become
 * clauses of one column definition. CreateOrUpdateTable checks for the table. It either creates it
 * with all columns and an optional primary key, or adds only the columns it lacks, one ALTER TABLE
 * each. Every statement runs through ExecuteScalar, which goes to DataBaseTools.RunSqlCommand
 * without a transaction and opens and closes the connection when it was closed. It also creates
 * database files and connections and reads the last inserted row id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SQLite;
using X.CommLib.Val;
using X.Log;
using NUnit.Framework;

namespace X.CommLib.DataBase
{
    public static class SqliteDbCreater
    {

        private static void Test()
        {
        }
       
        /// <summary>
        /// 根据 数据列信息 创建表
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="tableName"></param>
        /// <param name="connection"></param>
        public static bool CreateTable(DbConnection connection, string tableName,
                                       DataColumn[] columns, string[] primaryKeyNames = null)
        {
            var createColumnsSqls = GenerateCreateColumnsSql(columns, primaryKeyNames);

            var pkSql = GenerateCreatePrimaryKeySql(primaryKeyNames);

            // Example: table T, columns Id int and Name string, key Id, gives CREATE TABLE [T]
            // ('Id' INTEGER    ,'Name' TEXT    ,PRIMARY KEY ([Id]) ). The padding comes from the
            // empty clauses.
            var createSql = string.Format("CREATE TABLE [{0}] ({1}{2} )\r\n", tableName,
                                          string.Join(",", createColumnsSqls),
                                          pkSql == null ? "" : "," + pkSql);

            try
            {
                return CreateTable(connection, tableName, createSql);
            }
            catch (Exception e)
            {
                // The table name and statement are logged before the exception is rethrown, so a
                // failed CREATE can be read back from the log.
                Log.Error("创建表失败{0}：sql命令{1}", tableName, createSql, e);
                throw e;
            }
        }

        public static void CreateOrUpdateTable(DbConnection connection, string tableName,
                                      DataColumn[] columns, string[] primaryKeyNames = null)
        {
            // Existence is a case-insensitive match on exactly one table name. If the table
            // exists, only missing columns are added, and existing columns are left as they are.
            if (!DataBaseTools.UserTableIsExist(connection, tableName))
            {
                bool isok = CreateTable(connection, tableName, columns, primaryKeyNames);
                Assert.IsTrue(isok);
            }
            else
            {
                UpdateTableColumns(connection, tableName, columns);
            }            
        }

        public static bool CreateTable(DbConnection connection, string tableName, string createSql)
        {
            // Any failure surfaces as an exception, so true is the only value returned.
            ExecuteScalar(connection, createSql);

            return true;
        }

        public static int ExecuteScalar(DbConnection connection, string sqlCommand)
        {
            // Despite its name, this runs ExecuteNonQuery and returns the affected-row count, with
            // no transaction. The connection must be a SQLiteConnection, since the as cast gives
            // null for any other type.
            return DataBaseTools.RunSqlCommand<int, SQLiteConnection,
                                               SQLiteTransaction, SQLiteCommand>(connection as SQLiteConnection,
                                                       (comm) =>
                                                       {
                                                           comm.CommandText = sqlCommand;
                                                           int r = comm.ExecuteNonQuery();

                                                           return r;

                                                       });
        }

        /// <summary>
        /// 创建索引。注意 对于Click 它是默认添加了主键唯一索引的
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="indexName"></param>
        /// <param name="createSql"></param>
        public static void CreateIndex(DbConnection connection, string indexName, string createSql)
        {
            // Runs createSql as given, for instance text from GenerateCreateIndexSql.
            ExecuteScalar(connection, createSql);
        }

        public static string GenerateCreateIndexSql(string idxName, string tableName, params string[] columnNames)
        {
            var columnNameSb = new StringBuilder();

            foreach (var c in columnNames)
            {
                columnNameSb.Append(string.Format("{0},", c));
            }

            columnNameSb.Remove(columnNameSb.Length - 1, 1);

            // Same output as DataBaseTools.GenerateCreateIndexSql, including the
            // ArgumentOutOfRangeException on an empty name list.
            return string.Format("CREATE UNIQUE INDEX '{0}' ON '{1}' ({2}) ;", idxName, tableName, columnNameSb);
        }

        #region 创建数据库


        /// <summary>
        /// 查询 Sqlite 最后插入的行索引
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static long GetLastInsertRowId(DbConnection connection)
        {
            var cinfo = DataBaseTools.RunSqlCommand<long, SQLiteConnection,
                                                    SQLiteTransaction, SQLiteCommand>(connection as SQLiteConnection,
                                                            (comm) =>
                                                            {
                                                                // last_insert_rowid is kept per SQLite connection,
                                                                // so call this on the connection that did the insert
                                                                // while it is still open.
                                                                comm.CommandText = "SELECT last_insert_rowid()";
                                                                return Convert.ToInt64(comm.ExecuteScalar());
                                                            });
            return cinfo;
        }



        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="pass"></param>
        public static void CreateDataBase(string filePath, string pass)
        {
            // Creates an empty database file at filePath.
            SQLiteConnection.CreateFile(filePath);
        }

        /// <summary>
        /// 创建单机连接
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="pass"></param>
        /// <param name="autoCreate"></param>
        /// <returns></returns>
        public static SQLiteConnection CreateConnection(string filePath, string pass = null, bool autoCreate = true)
        {
            bool isNewCreate = false;

            if (!File.Exists(filePath))
            {

                if (!autoCreate)
                {
                    // Returns null only when the file is missing and autoCreate is false; an
                    // existing file is never recreated.
                    return null;
                }

                CreateDataBase(filePath, pass);
                isNewCreate = true;
            }

            string url = string.Format("Data Source={0}", filePath);

            if (pass != null)
            {
                // For example, filePath a.db with pass x gives Data Source=a.db;Password=x;
                url = string.Format("{0};Password={1};", url, pass);
            }

            var connection = new SQLiteConnection(url);

            if (isNewCreate)
            {
                var cmd = new SQLiteCommand(null, connection);
                // Runs only for a file just created: the page size is set while the database is
                // empty, and VACUUM rebuilds the file with it.
                cmd.CommandText = "PRAGMA page_size=1024; VACUUM; ";
                connection.Open();
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            // Returned closed; the caller opens and disposes it.
            return connection;
        }

        /// <summary>
        /// 转化 对应 Sqlite 数据类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetSqliteDataType(Type type)
        {
            // Nullable types map as their underlying type, so int? gives INTEGER.
            Type nutype = System.Nullable.GetUnderlyingType(type);
            if (nutype != null)
            {
                type = nutype;
            }
            var tc = Type.GetTypeCode(type);
            switch (tc)
            {
                    /////////////////String Data Types/////////////////
                case TypeCode.Char:          /// char 
                case TypeCode.String:
                case TypeCode.Decimal:       /// nchar、nvarchar、ntext 
                case TypeCode.DateTime:      // time, date, datetime2 or datetimeoffset 
                    return "TEXT";
                case TypeCode.Int16:   /// tinyint, smallint, int or bigint 
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                    return "INTEGER";
                case TypeCode.UInt64:
                case TypeCode.Boolean:
                    return "INTEGER";
                case TypeCode.Single:  /// real 
                    return "REAL";

                case TypeCode.Double:  /// floats
                    return "FLOAT";
                // Byte, SByte, Guid, byte[] and every other TypeCode not listed throw
                // NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// 转义为 SQL 字符串常量
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>

        public static string EscapeString(string str)
        {
            // Doubles each single quote and wraps the result in quotes, so it's gives 'it''s'. A
            // null formats as empty text, giving ''.
            return string.Format("'{0}'", str == null ? null : str.Replace("'", "''"));
        }
        #endregion

        #region 创建列命令
        public static void UpdateTableColumns(DbConnection connection, string table, DataColumn[] columns)
        {
            // Only names absent from the table are added. One ALTER TABLE runs per column outside
            // any transaction, so a failure leaves the earlier columns added.
            var addable = GetNotExistDataColumns(connection, table, columns);

            var cmds = GenerateAddColumnsSql(addable, table);

            foreach (string s in cmds)
            {
                SqliteDbCreater.ExecuteScalar(connection, s);
            }
        }

        public static string[] GenerateAddColumnsSql(DataColumn[] columns, string tableName)
        {
            int len = columns.Length;
            var cmds = new string[len];
            for (int i = 0; i < len; i++)
            {
                var column = columns[i];
                // For example, table T and an int column Age give ALTER TABLE T ADD 'Age' INTEGER
                // followed by the padding of the empty clauses.
                cmds[i] = String.Format("ALTER TABLE {0} ADD {1}", tableName, GenerateCreateColumnSql(column));
            }

            return cmds;
        }


        public static string[] GenerateCreateColumnsSql(DataColumn[] columns, string[] primaryKeyNames = null)
        {
            // The column definitions keep the order of the array.
            string[] fcs = columns.Select(c => GenerateCreateColumnSql(c)).ToArray();

            return fcs;
        }


        public static string GenerateCreatePrimaryKeySql(params string[] primaryKeyNames)
        {
            // null means no key clause; an empty array gives PRIMARY KEY ().
            if (primaryKeyNames == null) { return null; }
            //添加主键
            var pkSql = string.Format("PRIMARY KEY ({0})", string.Join(",",
                                                                       primaryKeyNames.Select(QuoteName)));
            return pkSql;
        }


        private static string GenerateCreateColumnSql(string propertyName, string dataType, bool allowNull, bool unique = false, int? len = null, object defValue = null)
        {
            var unSql = unique ? "UNIQUE" : "";
            var nullSql = allowNull ? "" : "NOT NULL";

            // A size clause is written only when a length is passed, so 50 gives (50).
            var lenSql = (len != null) ? string.Format("({0})", len) : "";

            // A default is written as quoted text with inner quotes doubled: a bool as 1 or 0 and a
            // date in the form SQLite reads back, others in the invariant culture.
            if (defValue is bool) defValue = (bool)defValue ? 1 : 0;
            if (defValue is DateTime) defValue = ((DateTime)defValue).ToString("yyyy-MM-dd HH:mm:ss");
            var defSql = (defValue != null) ? string.Format("Default '{0}'", Convert.ToString(defValue, System.Globalization.CultureInfo.InvariantCulture).Replace("'", "''")) : "";

            // Example: Flag, INTEGER, not null, default true gives 'Flag' INTEGER  NOT NULL
            // Default '1'.
            return string.Format("'{0}' {1} {2} {3} {4} {5}", propertyName, dataType, lenSql, nullSql, unSql, defSql);
        }

        /// <summary>
        /// 生成数据列
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="columnType"></param>
        /// <param name="defValue"></param>
        /// <param name="unique"></param>
        /// <param name="autoIncrement"></param>
        /// <returns></returns>
        public static DataColumn GenerateDataColumn(string columnName, Type columnType, object defValue = null, bool unique = false, bool autoIncrement = false)
        {
            // AllowDBNull keeps its default of true, and a default value is set only when one is
            // given.
            var column = new DataColumn(columnName, columnType) { Unique = unique };
            if (defValue != null) { column.DefaultValue = defValue; };

            return column;
        }


        /// <summary>
        /// 生成自增长数据列
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static DataColumn GenerateAutoincrementDataColumn(string columnName)
        {
            // Through GenerateCreateColumnSql this becomes 'Id' INTEGER  NOT NULL UNIQUE, since
            // that method reads only name, type, uniqueness, nullability, length and default.
            return new DataColumn(columnName, typeof(int))
            {
                AutoIncrement = true,
                AutoIncrementSeed = 0,
                AutoIncrementStep = 1,
                AllowDBNull = false,
                Unique = true,
                Prefix = ColumnsExplain.AUTOINCREMENT
            };
        }
        private static bool IsNullValue(object value)
        {
            if (value == DBNull.Value) { return true; }

            // Any INullable value, such as a SqlInt32, counts as null here whatever it holds, so
            // it is never written as a default.
            if (value is INullable) { return true; }

            return false;
        }


        public static string GenerateCreateColumnSql(DataColumn column)
        {
            var type = GetSqliteDataType(column.DataType);
            var name = column.ColumnName;
            var unique = column.Unique;
            // MaxLength is -1 unless set, so only columns given a limit get a length clause.
            int? len = column.MaxLength > 0 ? column.MaxLength : default(int?);
            // A DataColumn's default is DBNull unless set, which maps to no Default clause.
            object defValue = IsNullValue(column.DefaultValue) ? null : column.DefaultValue;
            var createColumnSql = GenerateCreateColumnSql(name, type, column.AllowDBNull, unique, len, defValue);
            return createColumnSql;
        }

        #endregion




        public static DataColumn[] GetNotExistDataColumns(DbConnection connection, string table, DataColumn[] columns)
        {
            var exist = DataBaseTools.GetTableColumnInfos(connection, table);

            // Name matching here is exact and case-sensitive, unlike the case-insensitive table
            // check in CreateOrUpdateTable.
            var addColumuns = columns.Where(c => exist.Count(e => e.ColumnName == c.ColumnName) == 0).ToArray();

            return addColumuns;
        }

        private static string QuoteName(string name)
        {
            // Wraps the name in square brackets; Id gives [Id].
            return string.Format("[{0}]", name);
        }

    }
}
