namespace AliBee
{
    /// <summary>
    /// Opens company database files.
    /// </summary>
    internal static class Database
    {
        /// <summary>
        /// The password of the company database files that the program makes.
        /// </summary>
        internal const string DefaultPasswd = "AliBee";

        /// <summary>
        /// A connection, not yet opened, to the company database in the file: SQLite or Access as
        /// Program.UseSqlite says.
        /// </summary>
        public static CompanyDatabase GetDBConnByMdbFile(string path, string passwd)
        {
            return new CompanyDatabase { FileName = path, FilePasswd = passwd };
        }
    }
}
