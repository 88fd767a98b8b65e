using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Security;
using System.Windows.Forms;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    /// <summary>
    /// 使用Sqlite的数据访问对象
    /// </summary>
    public class SqliteDbAccess : DbAccess
    {

        /// <summary>
        /// 包含指定文件名的Sqlite连接
        /// </summary>
        /// <param name="dbFileName"></param>
        public SqliteDbAccess(string dbFileName )
        {
            // The file name goes in as-is as the Data Source value; the two-argument constructor
            // builds the same string with a password key added.
            ConnectionString = string.Format("Data Source={0};PRAGMA legacy_file_format=off;New=False;Compress=False;", dbFileName);
        }

        /// <summary>
        /// 包含指定文件名和密码的Sqlite连接
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="password"></param>
        public SqliteDbAccess(string dbFileName,string password)
        {
            ConnectionString = string.Format("Data Source={0};PRAGMA legacy_file_format=off;New=False;Compress=False;password={1}", dbFileName , password );
        }
        
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <returns></returns>
        public override int ExecuteNonQuery(string sqlCommand)
        {
            SQLiteCommand command = null;
            try
            {
                using (SQLiteConnection cnt = new SQLiteConnection(this.ConnectionString))
                {
                    cnt.Open();
                    // On success the count from SQLite comes back. After any exception the user
                    // sees a message box and the method returns -1, which DbAccess's wrappers read
                    // as failure.
                    command = new SQLiteCommand(sqlCommand, cnt);

                    int result = command.ExecuteNonQuery();
                    
                    cnt.Close();
                    return result;
                }
            }
            catch (Exception  ex)
            {
                MessageBox.Show(ex.Message, "执行SQLite SQL指令 - 发生错误！");
                return -1;
            }
            finally
            {
                if (command != null) command.Dispose();
            }
        }

        /// <summary>
        /// 执行SQL语句，返回首行首列数据
        /// </summary>
        /// <returns>返回首行首列数据，如果没有数据返回null，并非int类型</returns>
        public override object ExecuteScalar(string sqlCommand)
        {
            SQLiteCommand command = null;
            try
            {
                using (SQLiteConnection cnt = new SQLiteConnection(this.ConnectionString))
                {
                    cnt.Open();
                    command = new SQLiteCommand(sqlCommand, cnt);

                    // Gives the first column of the first row, or null when the query returns no
                    // rows. After an exception the result is the boxed int -1, not null, so
                    // callers have to tell it apart from a real value; ExistTable does this by
                    // comparing the count with 1.
                    object result = command.ExecuteScalar();
                    
                    cnt.Close();
                    
                    return result;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "执行SQLite SQL指令 - 发生错误！");
                return -1;
            }
            finally
            {
                if (command != null) command.Dispose();
            }
        }

        /// <summary>
        /// 使用Sql语句返回一个DataTable对象
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        public override DataTable ExecuteWithDataTable(string sqlCommand)
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(this.ConnectionString))
                {
                    // A query that matches nothing still yields a DataTable with its columns and
                    // zero rows. Null is returned only after an exception, which is shown in a
                    // message box.
                    connection.Open();
                    //使用传入进来的sql语句来创建数据查询命令对象。
                    SQLiteCommand myCommandObject = new SQLiteCommand(sqlCommand, connection);
                    //使用这个命令对象，来实例化数据集适配器SQLdataAdapter.
                    SQLiteDataAdapter myDataAdapter = new SQLiteDataAdapter(myCommandObject);
                    //创建一个datatable实例
                    DataTable dt = new DataTable();
                    //使用Dataadapter来填充数据集合。
                    myDataAdapter.Fill(dt);
                    connection.Close();
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"SQLite - 使用DataTable方式执行SQL语句");
                return null;
            }
        }



        /// <summary>
        /// 执行带参数的SQL命令, the values bound in order to its ? marks.
        /// </summary>
        public override int ExecuteNonQuery(DbSqlCommand sqlCommand)
        {
            try
            {
                using (SQLiteConnection cnt = new SQLiteConnection(this.ConnectionString))
                using (SQLiteCommand command = CreateCommand(sqlCommand, cnt))
                {
                    // The command is built on the closed connection, and the connection is opened
                    // just before execution. The using blocks dispose both, and -1 again signals
                    // an exception.
                    cnt.Open();
                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "执行SQLite SQL指令 - 发生错误！");
                return -1;
            }
        }

        public override DataTable ExecuteWithDataTable(DbSqlCommand sqlCommand)
        {
            try
            {
                using (SQLiteConnection cnt = new SQLiteConnection(this.ConnectionString))
                using (SQLiteCommand command = CreateCommand(sqlCommand, cnt))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                {
                    // There is no explicit Open because Fill opens the closed connection itself
                    // and closes it again afterwards.
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SQLite - 使用DataTable方式执行SQL语句");
                return null;
            }
        }

        private static SQLiteCommand CreateCommand(DbSqlCommand sqlCommand, SQLiteConnection cnt)
        {
            SQLiteCommand command = new SQLiteCommand(sqlCommand.CommandText, cnt);
            foreach (object value in sqlCommand.Values)
            {
                // Parameters are unnamed and are added in the order Values enumerates them. A null
                // value is sent as DBNull.Value, which is how ADO.NET passes SQL NULL. The caller
                // owns the returned command and must dispose it.
                command.Parameters.Add(new SQLiteParameter { Value = value ?? DBNull.Value });
            }
            return command;
        }

        /// <summary>
        /// 更新数据库的表操作,使用委托通过值更新数据库数据
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="SetVauleFunc"></param>
        /// <param name="targetData"></param>
        /// <returns></returns>
        public override bool UpdateWithDelegate(string sqlCommand, DataRowValueHandleEx SetVauleFunc, object targetData)
        {
            SQLiteConnection cnt = new SQLiteConnection(this.ConnectionString);
            SQLiteCommand cmd = new SQLiteCommand(sqlCommand,cnt);
            SQLiteDataAdapter ada = new SQLiteDataAdapter(cmd);
            //- insert/ update/ delete // this causes any changes based on the reference DataSet
            SQLiteCommandBuilder dbCmdBuilder = new SQLiteCommandBuilder(ada);
            DataSet dataSet = new DataSet();// can add any number of DataTables to this.
            try
            {
                ada.Fill(dataSet);
                DataTable dt = dataSet.Tables[0];
                // BeginLoadData suspends notifications, index upkeep and constraint checks while
                // the delegate edits rows. EndLoadData restores them and can throw if the edits
                // broke a constraint; the catch then returns false.
                dt.BeginLoadData();
                SetVauleFunc(dt, targetData);
                dt.EndLoadData();
                // Only rows whose RowState changed are written, and the adapter opens and closes
                // the connection itself for both Fill and Update. Any exception shows its full
                // text and gives false.
                ada.Update(dataSet);
                return true; 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),"Sqlite错误信息");
                return false;
            }
        }


        /// <summary>
        /// 更新数据库的表操作,使用委托通过DataRow值更新数据库数据
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="callFunc"></param>
        /// <param name="targetGroupData"></param>
        /// <returns></returns>
        public override int UpdateWithTransaction(string sqlCommand, DataRowValueHandle callFunc, object[] targetGroupData)
        {
            using (SQLiteConnection cnt = new SQLiteConnection(this.ConnectionString))
            {
                cnt.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlCommand, cnt);
                using (SQLiteDataAdapter ada = new SQLiteDataAdapter(cmd))
                {
                    //- insert/ update/ delete // this causes any changes based on the reference DataSet
                    SQLiteCommandBuilder dbCmdBuilder = new SQLiteCommandBuilder(ada);

                    DataSet dataSet = new DataSet();// can add any number of DataTables to this.
                    ada.Fill(dataSet);
                    DataTable dt = dataSet.Tables[0];
                    dt.BeginLoadData();
                    // callFunc runs once for each element of targetGroupData against the same
                    // table, so all edits go out in the single Update call below. An empty array
                    // changes nothing, and the method then returns 0.
                    foreach (object value in targetGroupData)
                    {
                        callFunc(dt, value);
                    }
                    dt.EndLoadData();
                    // Returns the number of rows Update wrote. Unlike the other methods here,
                    // exceptions are not caught and reach the caller.
                    int cnts = ada.Update(dataSet);
                    cnt.Close();
                    return cnts;
                }
            }
        }

        /// <summary>
        /// 检查这个表是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public override bool ExistTable(string tableName)
        {
            string sqlCmd = "SELECT count(*) FROM sqlite_master";
            sqlCmd += " WHERE type = 'table' AND name = '" + (tableName ?? string.Empty).Replace("'", "''") + "'";
            // count(*) always yields one row, so the outcome is 1 when the table exists, 0 when it
            // does not, and -1 from ExecuteScalar after an exception; only 1 gives true. The =
            // comparison on the name is case-sensitive.
            object rltScalar = this.ExecuteScalar(sqlCmd);
            if (rltScalar == null) return false;
            int rlt = int.Parse(rltScalar.ToString());
            if (rlt == 1) return true;
            return false;
        }

        /// <summary>
        /// 创建表的语句
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dcList"></param>
        /// <returns></returns>
        protected override string BuildCreateTableScript(string tableName, DataColumn[] dcList)
        {
            StringBuilder sb = new StringBuilder();
            // Only the table name is bracket-quoted; column names go in as-is. For example, with
            // Name (string, length 64, not null) and Age (Int32), the field lines are "Name
            // nvarchar(64) not null ," and "Age Int ,". The trims below then drop the final
            // newline and comma, so the text ends "Age Int )".
            sb.AppendLine("CREATE TABLE [" + tableName + "] (");
            foreach (DataColumn col in dcList)
            {
                string fldLine = BuildDataFieldScript(col);
                sb.AppendLine(fldLine);
            }
            // The newline must go first, because AppendLine leaves one after the last field line
            // and hides that field's trailing comma.
            if (sb.ToString().EndsWith(Environment.NewLine))
            {
                sb.Remove(sb.ToString().LastIndexOf(Environment.NewLine), Environment.NewLine.Length);
            }
            if (sb.ToString().EndsWith(","))
            {
                sb.Remove(sb.ToString().Length - 1, 1);
            }
            sb.AppendLine(")");

            string sqlCmd = sb.ToString();
            return sqlCmd;
        }

        /// <summary>
        /// 构建表包含的字段
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        protected static string BuildDataFieldScript(DataColumn col)
        {
            StringBuilder sbFldLine = new StringBuilder();
            // Builds "name type [not null] [unique] [default expr] ," with a space after each
            // part. For example, a non-nullable unique string column Mobile of length 64 gives
            // "Mobile nvarchar(64) not null unique ,". The trailing comma is the CREATE TABLE
            // separator, which AddField strips.
            sbFldLine.Append(col.ColumnName + " ");
            sbFldLine.Append(SqliteFieldTypeMap(col));
            sbFldLine.Append(" ");
            if (col.AllowDBNull == false)
            {
                sbFldLine.Append("not null");
                sbFldLine.Append(" ");
            }
            if (col.Unique == true)
            {
                sbFldLine.Append("unique");
                sbFldLine.Append(" ");
            }
            if (string.IsNullOrEmpty(col.Expression) == false)
            {
                sbFldLine.Append("default ");
                sbFldLine.Append(col.Expression);
                sbFldLine.Append(" ");
            }
            sbFldLine.Append(",");
            return sbFldLine.ToString();
        }

        /// <summary>
        /// Sqlite类型映射
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        protected static string SqliteFieldTypeMap(DataColumn col)
        {
            // Matches on the CLR type's full name, so types other than Int32 and DateTime, such as
            // Boolean or Int64, become nvarchar like strings. DataColumn.MaxLength is -1 unless
            // set, which gives nvarchar(-1). SQLite does not enforce the length and gives any type
            // name containing CHAR text affinity.
            switch (col.DataType.ToString())
            {
                case "System.Int32": return "Int";
                case "System.DateTime": return "datetime";
                case "System.String": return "nvarchar(" + col.MaxLength + ")";
                default: return "nvarchar(" + col.MaxLength + ")";
            }
        }


        /// <summary>
        /// 检查字段是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected override bool ExistField(string tableName, string fieldName)
        {
            // A column counts as present when the table has a column of that name (SQLite
            // compares column names without case).
            DataTable columns = ExecuteWithDataTable("PRAGMA table_info('" + (tableName ?? string.Empty).Replace("'", "''") + "')");
            // A failed query yields null and a missing table yields zero rows; both read as the
            // field being absent.
            if (columns == null) return false;
            foreach (DataRow column in columns.Rows)
            {
                if (string.Equals(Convert.ToString(column["name"]), fieldName, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }
        
        /// <summary>
        /// 添加一个字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldColumn"></param>
        protected override void AddField(string tableName, DataColumn fieldColumn)
        {
            // The column's script ends with the comma that separates columns in CREATE TABLE.
            string fldline = BuildDataFieldScript(fieldColumn).TrimEnd(',');
            // SQLite refuses to add a NOT NULL column without a non-null default, and refuses to
            // add a UNIQUE column. Such columns fail here, and the failure shows only in
            // ExecuteNonQuery's message box because the result is not checked.
            string sqlcomd = "alter table "+tableName+" add column "+fldline;
            ExecuteNonQuery(sqlcomd);
        }
    }
}
