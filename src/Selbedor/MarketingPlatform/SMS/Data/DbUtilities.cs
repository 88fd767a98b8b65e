using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    /// <summary>
    /// 数据行处理委托: edits the rows of a table for one value.
    /// </summary>
    public delegate void DataRowValueHandle(DataTable dt, object targetData);

    public delegate void DataRowValueHandleEx(DataTable dt, object targetData);

    /// <summary>
    /// SQL text with the values it takes as parameters (?), in order. Plain SQL text converts to
    /// one with no values.
    /// </summary>
    public class DbSqlCommand
    {
        public string CommandText { get; private set; }

        public object[] Values { get; private set; }

        public DbSqlCommand(string commandText, params object[] values)
        {
            CommandText = commandText;
            Values = values;
        }

        public static implicit operator DbSqlCommand(string commandText)
        {
            return new DbSqlCommand(commandText);
        }
    }

    /// <summary>
    /// Builds the SQL of an entity table from the entity's PropertyField properties (one column
    /// each, named after the property) and converts rows to entities and back.
    /// </summary>
    public static class DbUtilities
    {
        private static IEnumerable<PropertyInfo> FieldProperties(Type type)
        {
            foreach (var pi in type.GetProperties())
            {
                if (pi.GetCustomAttributes(typeof(PropertyFieldAttribute), false).Length > 0)
                    yield return pi;
            }
        }

        public static DbSqlCommand GenerateUpdateSqlCommand(Type type, object entity, string keyField, string table)
        {
            var sets = new List<string>();
            var values = new List<object>();
            object key = null;
            foreach (var pi in FieldProperties(type))
            {
                if (pi.Name == keyField)
                {
                    key = pi.GetValue(entity, null);
                    continue;
                }
                sets.Add(pi.Name + "=?");
                values.Add(pi.GetValue(entity, null));
            }
            values.Add(key);
            return new DbSqlCommand(string.Format("update [{0}] set {1} where {2}=?", table, string.Join(",", sets), keyField), values.ToArray());
        }

        /// <summary>
        /// autoIdField, a column that the database numbers itself, is left out.
        /// </summary>
        public static DbSqlCommand GenerateInsertSqlCommand(Type type, object entity, string autoIdField, string table)
        {
            var names = new List<string>();
            var marks = new List<string>();
            var values = new List<object>();
            foreach (var pi in FieldProperties(type))
            {
                if (pi.Name == autoIdField)
                    continue;
                names.Add(pi.Name);
                marks.Add("?");
                values.Add(pi.GetValue(entity, null));
            }
            return new DbSqlCommand(string.Format("insert into [{0}] ({1}) values ({2})", table, string.Join(",", names), string.Join(",", marks)), values.ToArray());
        }

        public static DbSqlCommand GenerateSingleKeySelectorSqlCommand(Type type, string keyValue, string keyField, string table)
        {
            return new DbSqlCommand(string.Format("select * from [{0}] where {1}=?", table, keyField), keyValue);
        }

        public static DbSqlCommand GenerateSelectAllSqlCommand(Type type, string table)
        {
            return string.Format("select * from [{0}]", table);
        }

        /// <summary>
        /// A new entity with the values of the row's columns; DBNull leaves a property as it is.
        /// </summary>
        public static object ConvertDataRowToType(DataRow row, Type type)
        {
            object entity = Activator.CreateInstance(type);
            foreach (var pi in FieldProperties(type))
            {
                if (!row.Table.Columns.Contains(pi.Name) || row[pi.Name] == DBNull.Value)
                    continue;
                pi.SetValue(entity, Convert.ChangeType(row[pi.Name], pi.PropertyType), null);
            }
            return entity;
        }

        public static void ConvertTypeToDataRow(object entity, DataRow row, bool isNew)
        {
            foreach (var pi in FieldProperties(entity.GetType()))
            {
                if (row.Table.Columns.Contains(pi.Name))
                    row[pi.Name] = pi.GetValue(entity, null) ?? DBNull.Value;
            }
        }
    }
}
