using System.Data;
using SelbeDor.Data;

namespace AliBee
{
    /// <summary>
    /// The program's own database (SQLite), holding the black users; its table is made on first use.
    /// </summary>
    public class CenterDatabase : TCAccessDatabase
    {
        public const string BlackUserTableName = "tbBlackUser";
        private const string FieldNameOfWangWangId = "wwid";
        private const string FieldNameOfMemo = "memo";

        public CenterDatabase()
        {
            UseSqlite = true;
        }

        public override void Open(string fileName)
        {
            base.Open(fileName);
            if (!TableExists(BlackUserTableName))
                CreateNewTable(string.Format("CREATE TABLE {0} ({1} TEXT(64) PRIMARY KEY, {2} TEXT(255))", BlackUserTableName, FieldNameOfWangWangId, FieldNameOfMemo));
        }

        public BlackUserCollection GetBlackUsers()
        {
            var list = new BlackUserCollection();
            foreach (DataRow row in ExecuteDataTableSqlCommand("SELECT * FROM " + BlackUserTableName).Rows)
                list.Add(new BlackUser { WangWangId = GetDataRowStringValue(row, FieldNameOfWangWangId), Memo = GetDataRowStringValue(row, FieldNameOfMemo) });
            return list;
        }

        /// <summary>
        /// Adds the user, or gives a black user already there the new memo.
        /// </summary>
        public void AddBlackUser(BlackUser user)
        {
            ExecuteNonQuery(string.Format("INSERT OR REPLACE INTO {0} ({1}, {2}) VALUES (?, ?)", BlackUserTableName, FieldNameOfWangWangId, FieldNameOfMemo), user.WangWangId, user.Memo);
        }

        public void RemoveBlackUser(BlackUser user)
        {
            ExecuteNonQuery(string.Format("DELETE FROM {0} WHERE {1}=?", BlackUserTableName, FieldNameOfWangWangId), user.WangWangId);
        }
    }
}
