/*
 * Older SQLite helpers, marked obsolete in favour of SqliteDbCreater, which holds the same type
 * mapping, connection creation and file creation code.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Data.Common;

namespace X.CommLib.DataBase
{
    [Obsolete("请使用 SqliteDbCreater")]
    public static class SqliteHelper
    {
        private static void Test()
        {
        }

        public static string GetSqliteDataType(Type type)
        {
            // Nullable types use their underlying type. TypeCodes not listed, such as Byte or
            // Object, throw NotSupportedException.
            Type nutype = System.Nullable.GetUnderlyingType(type);
            if (nutype != null)
            {
                type = nutype;
            }
            var tc = Type.GetTypeCode(type);
            switch (tc)
            {
                /////////////////String Data Types/////////////////
                /// char 
                case TypeCode.Char:
                case TypeCode.String:

                /// nchar、nvarchar、ntext 
                case TypeCode.Decimal:

                /// time, date, datetime2 or datetimeoffset 
                case TypeCode.DateTime:                
                    return "TEXT";

                /// tinyint, smallint, int or bigint 
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:               
                    return "INTEGER";
                case TypeCode.UInt64:
                case TypeCode.Boolean:
                    return "INTEGER";

                /// real 
                case TypeCode.Single:
                    return "REAL";
                /// float
                case TypeCode.Double:
                    return "FLOAT";                
                
                default:
                    throw new NotSupportedException();
            }
        }

        public static SQLiteConnection CreateConnection(string filePath, string pass = null, bool autoCreate = true)
        {
            bool isNewCreate = false;

            if (!File.Exists(filePath))
            {

                if (!autoCreate)
                {
                    // Null only when the file is missing and autoCreate is false; an existing file
                    // is never recreated.
                    return null;
                }

                CreateDataBase(filePath, pass);
                isNewCreate = true;
            }

            string url = string.Format("Data Source={0}", filePath);

            if (pass != null)
            {
                // For example, a.db with pass x gives Data Source=a.db;Password=x;
                url = string.Format("{0};Password={1};", url, pass);
            }

            var connection = new SQLiteConnection(url);

            if (isNewCreate)
            {
                var cmd = new SQLiteCommand(null, connection);
                // Runs only for a new, empty file: page_size is set before any content exists, and
                // VACUUM rebuilds the file with it.
                cmd.CommandText = "PRAGMA page_size=1024; VACUUM; ";
                connection.Open();
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            // Returned closed; the caller opens and disposes it.
            return connection;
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
    }
}
