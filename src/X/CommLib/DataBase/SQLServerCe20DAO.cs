using System;
using System.Data.SQLite;

namespace X.CommLib.DataBase
{
    /// <summary>
    /// An open connection to the database file that its connection string names.
    /// </summary>
    public class SQLServerCe20DAO : IDisposable
    {
        public SQLServerCe20DAO(string connectionString)
        {
            Connection = new SQLiteConnection(connectionString);
            Connection.Open();
        }

        public SQLiteConnection Connection { get; private set; }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
