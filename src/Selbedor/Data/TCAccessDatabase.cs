using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using X.CommLib.DataBase;

namespace SelbeDor.Data
{
    /// <summary>
    /// Connector for one database file with an optional password: an Access (.mdb) file through
    /// Jet OLEDB, or, when UseSqlite is set, a SQLite file (created when it does not exist).
    /// SQL given to the Execute members runs as it is; values go in as positional parameters (?).
    /// </summary>
    public class TCAccessDatabase : TCDatabase
    {
        protected DbConnection databaseConnection;

        public bool UseSqlite { get; set; }

        public string FilePath { get; set; }

        public string FilePasswd { get; set; }

        /// <summary>
        /// 打开数据库文件
        /// </summary>
        public override void Open(string fileName)
        {
            // Closing first disposes any earlier connection before the field is replaced, so Open
            // can move to another file.
            Close();
            FilePath = fileName;
            if (UseSqlite)
            {
                // An empty password is passed as null.
                databaseConnection = SqliteHelper.CreateConnection(fileName, string.IsNullOrEmpty(FilePasswd) ? null : FilePasswd);
            }
            else
            {
                databaseConnection = new OleDbConnection(OleDbConnectionString(fileName, FilePasswd));
            }
            databaseConnection.Open();
        }

        private static string OleDbConnectionString(string fileName, string passwd)
        {
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}", fileName, passwd);
        }

        public override void Close()
        {
            if (databaseConnection != null)
            {
                databaseConnection.Dispose();
                databaseConnection = null;
            }
        }

        public override bool TableExists(string tableName)
        {
            if (UseSqlite)
            {
                return Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name=?", tableName)) > 0;
            }
            // The restrictions are catalog, schema, table name and type. "TABLE" leaves out views
            // and system tables.
            return databaseConnection.GetSchema("Tables", new[] { null, null, tableName, "TABLE" }).Rows.Count > 0;
        }

        public override void DropTable(string tableName)
        {
            ExecuteNonQuery("DROP TABLE " + tableName);
        }

        public override void CreateNewTable(string script)
        {
            ExecuteNonQuery(script);
        }

        public override int GetCountFromSqlCommand(string cmdLine)
        {
            return Convert.ToInt32(ExecuteScalar(cmdLine));
        }

        public override int ExecuteNonQuery(string cmdLine)
        {
            // Runs with no parameters.
            return ExecuteNonQuery(cmdLine, new object[0]);
        }

        public int ExecuteNonQuery(string cmdLine, params object[] values)
        {
            using (var cmd = CreateCommand(cmdLine, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string cmdLine, params object[] values)
        {
            using (var cmd = CreateCommand(cmdLine, values))
            {
                return cmd.ExecuteScalar();
            }
        }

        public override DataTable ExecuteDataTableSqlCommand(string cmdLine)
        {
            // With start 0 and count 0, every row is returned.
            return ExecutePagedDataTable(cmdLine, 0, 0);
        }

        /// <summary>
        /// At most maxCount rows (all when 0) of the command's result, from row startIndex on.
        /// </summary>
        public DataTable ExecutePagedDataTable(string cmdLine, int startIndex, int maxCount)
        {
            using (var adapter = CreateAdapter(cmdLine))
            {
                var dt = new DataTable();
                // Rows before startIndex are still read from the command, then skipped.
                adapter.Fill(startIndex, maxCount, dt);
                return dt;
            }
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of dt to the table that cmdLine selects from.
        /// </summary>
        public override void UpdateDataTable(string cmdLine, ref DataTable dt)
        {
            using (var adapter = CreateAdapter(cmdLine))
            {
                // The builder is never called directly. Once made on the adapter, it supplies the
                // insert, update and delete commands that Update uses.
                DbCommandBuilder builder;
                if (UseSqlite)
                    builder = new SQLiteCommandBuilder((SQLiteDataAdapter)adapter);
                else
                    builder = new OleDbCommandBuilder((OleDbDataAdapter)adapter);
                // Updates and deletes match rows by key only, so a row changed elsewhere since it
                // was read is overwritten instead of raising a concurrency error.
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                adapter.Update(dt);
            }
        }

        private DbDataAdapter CreateAdapter(string cmdLine)
        {
            if (UseSqlite)
                return new SQLiteDataAdapter(cmdLine, (SQLiteConnection)databaseConnection);
            return new OleDbDataAdapter(cmdLine, (OleDbConnection)databaseConnection);
        }

        public DataTable ExecuteDataTable(string cmdLine, params object[] values)
        {
            using (var cmd = CreateCommand(cmdLine, values))
            using (var reader = cmd.ExecuteReader())
            {
                var dt = new DataTable();
                dt.Load(reader);
                return dt;
            }
        }

        /// <summary>
        /// The schema rows (one a column, with ColumnName) of a table.
        /// </summary>
        public DataRowCollection GetColumnSchema(string tableName)
        {
            // "1=0" returns no rows, and SchemaOnly reads only the column descriptions.
            using (var cmd = CreateCommand("SELECT * FROM " + tableName + " WHERE 1=0"))
            using (var reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
            {
                return reader.GetSchemaTable().Rows;
            }
        }

        /// <summary>
        /// Each value binds to the next "?" in the text by position, since the parameters have no
        /// names, so the values must be in placeholder order. A null value is sent as DBNull.
        /// </summary>
        private DbCommand CreateCommand(string cmdLine, params object[] values)
        {
            var cmd = databaseConnection.CreateCommand();
            cmd.CommandText = cmdLine;
            foreach (var value in values)
            {
                var p = cmd.CreateParameter();
                p.Value = value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }
}
