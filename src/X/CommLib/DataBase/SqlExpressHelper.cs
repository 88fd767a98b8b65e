using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using NUnit.Framework;

namespace X.CommLib.DataBase
{
    /// <summary>
    /// An NUnit fixture, so the test runner discovers and runs Test, whose body is empty.
    /// </summary>
    [TestFixture]
    public class SqlExpressHelper
    {
        /// <param name="dbFileName">数据文件名  </param>
        /// <param name="dbDir">数据文件所在路径</param>
        public static void CreateDataBase(string dbFileName, string dbDir)
        {
            // The database takes the file's name; its data file lies in dbDir.
            using (var connection = new SqlConnection(MasterConnectionString))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DECLARE @sql NVARCHAR(MAX) = N'CREATE DATABASE ' + QUOTENAME(@name) + N' ON PRIMARY (NAME = ' + QUOTENAME(@name) + N', FILENAME = ' + QUOTENAME(@file, '''') + N')'; EXEC (@sql);";
                command.Parameters.AddWithValue("@name", Path.GetFileNameWithoutExtension(dbFileName));
                command.Parameters.AddWithValue("@file", Path.Combine(dbDir, Path.GetFileNameWithoutExtension(dbFileName) + ".mdf"));
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The SQL Server Express instance of this machine.
        /// </summary>
        public static string MasterConnectionString = @"Data Source=.\SQLEXPRESS;Initial Catalog=master;Integrated Security=True";

        [Test]
        public void Test()
        {
        }
    }

}
