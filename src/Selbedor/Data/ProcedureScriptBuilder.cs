using System.Collections.Generic;

namespace SelbeDor.Data
{
    /// <summary>
    /// Builds the CREATE TABLE script of a table from its fields, in the SQL that Access and
    /// SQLite both take.
    /// </summary>
    public class ProcedureScriptBuilder
    {
        private readonly string _tableName;
        private string _primaryKey;

        public ProcedureScriptBuilder(string tableName)
        {
            _tableName = tableName;
        }

        /// <summary>
        /// Name and type of each field, in order.
        /// </summary>
        public List<KeyValuePair<string, string>> Fields { get; } = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string fieldType)
        {
            Fields.Add(new KeyValuePair<string, string>(fieldName, fieldType));
        }

        public void SetPrimaryKey(string keyName, string fieldName)
        {
            _primaryKey = string.Format("CONSTRAINT {0} PRIMARY KEY ({1})", keyName, fieldName);
        }

        public override string ToString()
        {
            var items = Fields.ConvertAll(f => f.Key + " " + f.Value);
            if (_primaryKey != null)
            {
                items.Add(_primaryKey);
            }
            return string.Format("CREATE TABLE {0} ({1})", _tableName, string.Join(", ", items));
        }
    }
}
