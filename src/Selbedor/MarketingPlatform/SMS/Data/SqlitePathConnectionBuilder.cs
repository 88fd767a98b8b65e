/*
 * Reads the data source path and password out of a semicolon-separated key=value connection
 * string, and builds such a string back from a path and a password.
 */
using System;
using System.Collections.Generic;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    public class SqlitePathConnectionBuilder
    {
        private string _dbPath;
        private string _password;

        public string DbPath
        {
            get { return _dbPath; }
            set { _dbPath = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public SqlitePathConnectionBuilder(string connString)
        {
            // Parsing happens at construction, and a null string throws from Split.
            this.Parse(connString);
        }

        public void Parse(string connString)
        {
            // Empty pieces, such as the one after a trailing ';', have no '=' and are skipped
            // below.
            string[] parameters = connString.Split(new char[] { ';' });//分离出多个参数

            foreach (string param in parameters)
            { 
                string[] pairValue = param.Split(new char[] { '=' });
                if (pairValue.Length < 2)
                {
                    continue;
                }

                string para = pairValue[0].Trim();
                // Only the text before a second '=' is kept, so 'Password=a=b' gives the password
                // 'a'.
                string value = pairValue[1].Trim();

                // Keys are compared exactly after trimming, so 'data source' is ignored; a
                // repeated key keeps its last value, and an absent key leaves the earlier value in
                // place.
                switch (para)
                {
                    case "Data Source":
                        DbPath = value;
                        break;
                    case "Password":
                        Password = value;
                        break;
                    default:
                        break;
                }
            }
        }

        private static KeyValuePair<string, string> GetParamter(string arg)
        {
            string[] splits = arg.Split(new char[] { '=' });
            // A piece without '=' splits into one element, and splits[1] then throws
            // IndexOutOfRangeException.
            return new KeyValuePair<string, string>(splits[0].Trim(), splits[1].Trim());
        }

        public static string BuildConnectionString(string url, string password)
        {
            // Gives e.g. 'Data Source = a.db;Password=p;', which Parse reads back as DbPath a.db
            // and Password p as long as neither value contains ';' or '='.
            return "Data Source = " + url + ";"
                + "Password=" + password + ";";
        }
    }
}
