/*
 * Which database engine is used: Access, SQL Server, or unknown.
 */
namespace SelbeDor.Data
{
    public enum DatabaseType
    {
        Unknown,
        Access,
        Sql,//Sql server
    }
}
