/*
 * OLE DB helpers for Access-style databases. They list installed providers, create an .mdb file
 * through the ADOX COM catalog, and build provider connection strings. They also check tables and
 * columns through the shared DataBaseTools metadata methods and log a database schema.
 * ExecuteSqlCommands runs a batch of statements on one command through
 * DataBaseTools.RunSqlCommand, optionally inside one OleDbTransaction. It wraps a failing
 * statement in ExecuteSqlException, so the caller learns which text failed.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using ADOX;
using System.Data.OleDb;
using X.Log;

namespace X.CommLib.DataBase
{
    public static class OleDataBaseHelper
    {
        private static void Test()
        {
        }

        //http://www.codeproject.com/Articles/463666/How-to-create-Access-mdb-by-Csharp-code    
        private static void ReleaseObject(object obj)
        {
            try
            {
                // Releases the COM wrapper. A failure is logged rather than thrown, and the
                // finally forces a full garbage collection either way.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                Log.Error("无法释放对象", ex);
            }
            finally
            {
                GC.Collect();
            }
        }

        public static string[] GetSupportedProviders()
        {
            // The OLE DB providers installed on this machine, by name.
            var providers = new OleDbEnumerator().GetElements().Rows.Cast<System.Data.DataRow>()
                .Select(row => Convert.ToString(row["SOURCES_NAME"])).ToArray();

            foreach (var provider in providers)
            {
                // Each provider name is logged with a trailing line break.
                Log.Info(provider + "\r\n");
            }

            return providers;
        }

        public static void CreateAccessDataBase(string dbPath,bool overWrite=false, string provider= "Microsoft.Jet.OLEDB.4.0")
        {
            Catalog cat = new Catalog();

            // An existing file is deleted only when overWrite is set; otherwise it stays in place
            // when the catalog's Create runs.
            if (overWrite && System.IO.File.Exists(dbPath))
                System.IO.File.Delete(dbPath);

            // For example, dbPath db.mdb with the default provider gives
            // Provider=Microsoft.Jet.OLEDB.4.0; Data Source=db.mdb, the same text
            // GetAccessConectStr builds.
            string connectionString = string.Format("Provider={0}; Data Source={1}",provider, dbPath);
              
	        // Catalog.Create makes the database file named by Data Source.
	        cat.Create(connectionString);


        }



        public static string GetAccessConectStr(string dbPath, string provider= "Microsoft.Jet.OLEDB.4.0")
        {
            // Same format as CreateAccessDataBase uses, so a file created there opens with this
            // string and the same provider.
            string connectionString = string.Format("Provider={0}; Data Source={1}", provider, dbPath);

            return connectionString;
        }

        #region 获取数据库信息函数



        public static bool UserColumnIsExist(OleDbConnection conn, string tableName, string columnName)
        {
            var columns = DataBaseTools.GetTableColumnInfos(conn, tableName);

            // Exactly one case-insensitive match is required, as in
            // DataBaseTools.UserColumnIsExist.
            var c = columns.Count(xc => xc.ColumnName.Equals(columnName, StringComparison.CurrentCultureIgnoreCase));

            return c == 1;
        }



        public static bool UserTableIsExist(OleDbConnection conn, string tableName)
        {
            // Exactly one case-insensitive table name must match; duplicates differing only in
            // case give false.
            var names = DataBaseTools.GetUserTableNames(conn);

            var c = names.Count(x => x.Equals(tableName, StringComparison.CurrentCultureIgnoreCase));

            return c == 1;
        }

        #endregion

        #region 显示数据库计划


        public static void OutputDBSchema(string connStr)
        {
            using (var conn = new OleDbConnection(connStr))
            {
                // Opened here because DataBaseTools.OutputDBSchema calls GetSchema and runs a
                // query, and both need an open connection; the using closes it.
                conn.Open();

                DataBaseTools.OutputDBSchema(conn);
            }
        }

        #endregion

        #region 执行命令


        public static int ExecuteSqlCommands(OleDbConnection conn, string[] sqls, bool enableTransaction = false)
        {
            // This overload opens conn if it is closed and closes it afterwards. Without
            // enableTransaction each statement commits on its own, so statements before a failing
            // one stay applied; with it they run in one transaction that a failure rolls back.
            bool open = enableTransaction && conn.State != System.Data.ConnectionState.Open;
            if (open) conn.Open();
            // The transaction is begun here rather than in RunSqlCommand, because the overload
            // that takes a transaction only attaches it to the command and never commits or rolls
            // back.
            var transaction = enableTransaction ? conn.BeginTransaction() : null;
            try
            {
            int count = DataBaseTools.RunSqlCommand<int,OleDbConnection,
                                               System.Data.Common.DbTransaction,OleDbCommand>(
                                          conn, (conm) =>
                                            {
                                                int ret = 0;
                                                foreach (var s in sqls)
                                                {
                                                    // One command object is reused. Each statement
                                                    // replaces CommandText, and its affected-row count
                                                    // is added to the total, so updates touching 3 and 2
                                                    // rows return 5.
                                                    conm.CommandText = s;
                                                    try
                                                    {
                                                        ret += conm.ExecuteNonQuery();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // The failing statement's text travels with the
                                                        // exception in Sqlcommand, and the provider's
                                                        // exception becomes InnerException.
                                                        throw new ExecuteSqlException("ExecuteSqlException", conm.CommandText, ex);
                                                    }
                                                }

                                                return ret;

                                            }, transaction
                    );   
            if (transaction != null) transaction.Commit();
            return count;
            }
            catch
            {
                if (transaction != null) transaction.Rollback();
                // throw without an operand rethrows the caught exception with its original stack
                // trace.
                throw;
            }
            finally
            {
                if (open) conn.Close();
            }
        }
        #endregion

        [Serializable]
        public class ExecuteSqlException : Exception
        {
            public ExecuteSqlException()
            {
            }


            public ExecuteSqlException(string message, string sqlcommand) : base(message)
            {
                this.Sqlcommand = sqlcommand;
            }

            public ExecuteSqlException(string message, string sqlcommand, Exception inner)
                : base(message, inner)
            {
                this.Sqlcommand = sqlcommand;
            }

            protected ExecuteSqlException(
              System.Runtime.Serialization.SerializationInfo info,
              System.Runtime.Serialization.StreamingContext context)
                : base(info, context) { }

            /// <summary>
            /// The statement that failed; null after the parameterless constructor.
            /// </summary>
            public string Sqlcommand { get; private set; }
        }

        public static string DefaultProvider
        {
            get
            {
                // Same provider text as the default arguments of CreateAccessDataBase and
                // GetAccessConectStr.
                return "Microsoft.Jet.OLEDB.4.0";
            }
        }
    }

}
