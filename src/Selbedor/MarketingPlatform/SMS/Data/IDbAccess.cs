using System;
using System.Data;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    /// <summary>
    /// 数据入口接口
    /// </summary>
    public interface IDbAccess
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns>返回被影响的行数</returns>
        int ExecuteNonQuery(string sqlCommand);

        /// <summary>
        /// 执行带参数的命令
        /// </summary>
        int ExecuteNonQuery(DbSqlCommand sqlCommand);

        /// <summary>
        /// Runs the query and hands its DataTable to the converter.
        /// </summary>
        T GetSingleResult<T>(DbSqlCommand sqlCommand, Func<DataTable, T> converter);

        /// <summary>
        /// 执行SQL查询，并返回查询所返回的结果集中第一行的第一列。忽略其他列或行
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        object ExecuteScalar(string sqlCommand);

        /// <summary>
        /// 执行命令后返回指定行数
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        int ExecuteNonQueryWithIntResult(string sqlCommand);

        /// <summary>
        /// 执行SQL查询，并返回DataTable
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        DataTable ExecuteWithDataTable(string sqlCommand);

        /// <summary>
        /// 使用委托更新，逐记录更新
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="callFunc"></param>
        /// <param name="targetData"></param>
        /// <returns></returns>
        bool UpdateWithDelegate(string sqlCommand, DataRowValueHandleEx callFunc, object targetData);

        /// <summary>
        /// 更新组合数据
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="callFunc"></param>
        /// <param name="targetGroupData"></param>
        /// <returns>返回行数</returns>
        int UpdateWithTransaction(string sqlCommand, DataRowValueHandle callFunc, object[] targetGroupData);

        /// <summary>
        /// Returns whether a table named tbName exists, so it can be checked before CreateTable or
        /// AlterTable.
        /// </summary>
        bool ExistTable(string tbName);

        /// <summary>
        /// 新建数据表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dcList"></param>
        void CreateTable(string tableName, DataColumn[] dcList);

        /// <summary>
        /// 修改表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dcList"></param>
        void AlterTable(string tableName, DataColumn[] dcList);

    }
}
