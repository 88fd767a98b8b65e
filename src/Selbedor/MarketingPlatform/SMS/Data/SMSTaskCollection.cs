/*
 * Stores SMS tasks in one database table and exposes a view limited to the states given at
 * construction. GetAll, Count and the enumerator add a where clause that keeps only tasks whose
 * stored state text is one of those states, while Get, Put and Remove go by TaskId alone. The
 * table is created from SMSTask's PropertyField-marked properties when it is missing. The instance
 * is its own enumerator, so GetEnumerator, MoveNext and Current share one index, and each step
 * re-counts the filtered rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    [Serializable]
    public class SMSTaskCollection : IEnumerable, IEnumerator, CreateTaskCollectoinHandle
    {
        private long CurrentIndex;
        const string BaseFieldAutoId = "AutoId";
        const string BaseFieldTaskId = "TaskId";
        const string BaseFieldTaskStateText = "TaskStateText";
        /// <summary>
        /// States this view admits; an empty array means no filter, and a null array makes every
        /// filtered read throw.
        /// </summary>
        private readonly SMSTaskState[] _taskStates;
        private IDbAccess _dbConn;

        protected IDbAccess DbConn
        {
            get { return _dbConn; }
            set { _dbConn = value; }
        }

        public string StoreTaskTableName
        {
            get { return "tbSMSTask"; }
        }

        public int Count
        {
            get
            {
                // Counts only the tasks in the admitted states, and loads all of them to do so.
                SMSTask[] allTasks = GetAll();
                return allTasks == null ? 0 : allTasks.Length;
            }
        }

        protected string TaskStateWhere
        {
            get {
                string format = "{0}=\"{1}\"";
                string[] parameters = new string[_taskStates.Length];
                // Builds one comparison per state and joins them with or; {Waiting, Sending} gives
                // ' where TaskStateText="Waiting" or TaskStateText="Sending"', and an empty array
                // gives an empty string.
                for (int i = 0; i < _taskStates.Length;++i)
                {
                    parameters[i] = string.Format(format, BaseFieldTaskStateText, _taskStates[i]);
                }
                return parameters.Length == 0 ? string.Empty : " where " + string.Join(" or ", parameters);
            }
        }

        public SMSTaskState[] TaskStates
        {
            get { return _taskStates; }
        }

        public SMSTaskCollection(IDbAccess dbAccess, SMSTaskState[] states)
        {
            _taskStates = states;
            this.Initialize(dbAccess);
        }
        //生成表结构
        public void Initialize(IDbAccess dbAccess)
        {
            this.DbConn = dbAccess;
            // Creates the task table only if it is missing; its columns are the SMSTask properties
            // with the attribute: TaskId, TaskStateText, UserId, UserName, Mobile, Content,
            // DoneTime and ResultMessage.
            BuildTableStruct(StoreTaskTableName, ConvertPropertyFieldsToDataColumns(typeof(SMSTask)));
        }
        //生成对应的数据表
        protected void BuildTableStruct(string tableName, DataColumn[] dcList)
        {
            if (!DbConn.ExistTable(tableName))
            {
                DbConn.CreateTable(tableName, dcList);
            }
        }
        //将Property转换成DataColumn
        protected static DataColumn[] ConvertPropertyFieldsToDataColumns(Type resultType)
        {
            List<DataColumn> fieldArray = new List<DataColumn>();
            PropertyInfo[] properties = resultType.GetProperties();
            foreach (var pi in properties)
            {
                var rfa = GetResultFieldAttributeFromProperyInfo(pi);
                if (rfa != null)
                {
                    fieldArray.Add(new DataColumn(pi.Name, rfa.PhysicTypeForSqlite()));//类型写死
                }
            }
            return fieldArray.ToArray();
        }
        //获取属性定义转换类
        protected static PropertyFieldAttribute GetResultFieldAttributeFromProperyInfo(PropertyInfo pi)
        {
            var rfaList = pi.GetCustomAttributes(typeof(PropertyFieldAttribute), false);
            if (rfaList.Length > 0)
            {
                return rfaList[0] as PropertyFieldAttribute;
            }
            else
            {
                return null;
            }
        }

        public void Put(SMSTask task)
        {
            // Get looks up by TaskId in any state, so a stored task is updated even when it is
            // outside this view; otherwise it is inserted.
            if (Get(task.TaskId) != null)
            {
                DbConn.ExecuteNonQuery(
                            DbUtilities.GenerateUpdateSqlCommand(
                                typeof(SMSTask), 
                                task,
                                BaseFieldTaskId, 
                                StoreTaskTableName));
            }
            else
            {
                DbConn.ExecuteNonQuery(
                        DbUtilities.GenerateInsertSqlCommand(
                                typeof(SMSTask), 
                                task, 
                                BaseFieldAutoId, 
                                StoreTaskTableName));
            }
        }

        public int PutRange(SMSTask[] taskList)
        {
            int success = 0;
            // existTasks holds only admitted states, so a stored task in another state lands in
            // insertList; Put still updates it, and it is counted.
            SMSTask[] existTasks = GetAll();
            List<SMSTask> insertList = new List<SMSTask>();
            List<SMSTask> updateList = new List<SMSTask>();
            foreach (SMSTask t in taskList)
            {
                // Matches by TaskId with string Equals, which is ordinal and case-sensitive.
                if (Array.Exists<SMSTask>(existTasks, 
                    delegate(SMSTask prc) { return prc.TaskId.Equals(t.TaskId); }))
                {
                    updateList.Add(t);
                }
                else
                {
                    insertList.Add(t);
                }
            }

            // Both lists go through Put, so the split only decides what is counted: each task from
            // insertList whose Put does not throw adds one, and updates add nothing.
            foreach (SMSTask tInsert in insertList)
            {
                try
                {
                    Put(tInsert);
                    success++;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                }
            }

            foreach (SMSTask tUpdate in updateList)
            {
                try
                {
                    Put(tUpdate);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                }
            }

            return success;
        }

        /// <summary>
        /// Deletes by TaskId whatever the task's state; an unknown id deletes nothing.
        /// </summary>
        public void Remove(SMSTask task)
        {
            DbConn.ExecuteNonQuery(
                string.Format("delete from {0} where {1}=\"{2}\"",
                        StoreTaskTableName,
                        BaseFieldTaskId,
                        EscapeSqlText(task.TaskId))
                );
        }

        /// <summary>
        /// Returns null when no row has this TaskId; this lookup does not apply the state filter.
        /// </summary>
        public SMSTask Get(string taskId)
        {
            return ConvertSqlCmdToSMSTask(
                DbUtilities.GenerateSingleKeySelectorSqlCommand(
                            typeof(SMSTask),
                            taskId, 
                            BaseFieldTaskId, 
                            StoreTaskTableName)
                );
        }

        public SMSTask[] GetAll()
        {
            string sql = string.Format("select * from {0} {1}", StoreTaskTableName, TaskStateWhere);
            return ConvertSqlCmdToSMSTaskList(sql).ToArray();
        }

        public bool HasContained(string taskId)
        {
            return Get(taskId) != null;
        }

        private static string EscapeSqlText(string value)
        {
            // Each double quote is doubled so the value stays inside "..."; null passes through.
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        private SMSTask ConvertSqlCmdToSMSTask(DbSqlCommand cmdLine)
        {
            return
                DbConn.GetSingleResult(cmdLine,
                    delegate(DataTable dt)
                    {
                        // No row gives null; with several rows only the first is used.
                        if (dt.Rows.Count == 0)
                        {
                            return null;
                        }
                        return ConvertDataRowToSMSTask(dt.Rows[0]);
                    });
        }
        private List<SMSTask> ConvertSqlCmdToSMSTaskList(DbSqlCommand cmdLine)
        {
            return
                DbConn.GetSingleResult(cmdLine,
                    delegate(DataTable dt)
                    {
                        List<SMSTask> list = new List<SMSTask>();
                        foreach (DataRow row in dt.Rows)
                        {
                            list.Add(ConvertDataRowToSMSTask(row));
                        }
                        return list;
                    });
        }

        private static SMSTask ConvertDataRowToSMSTask(DataRow row)
        {
            return (SMSTask)DbUtilities.ConvertDataRowToType(row, typeof(SMSTask));
        }
        private static void ConvertSMSTaskToDataRow(DataRow row, object targetData, bool isNew)
        {
            DbUtilities.ConvertTypeToDataRow((SMSTask)targetData, row, isNew);
        }
        private static void ConvertSMSTaskToDataRow(DataRow row, object targetData)
        {
            ConvertSMSTaskToDataRow(row, (SMSTask)targetData, false);
        }

        #region IEnumerable 成员
        public IEnumerator GetEnumerator()
        {
            this.CurrentIndex = 0; 
            return this;
        }

        public object Current
        {
            get {
                // Reads row CurrentIndex - 1 of the filtered set; after the second MoveNext this
                // is "limit 1,1", the second admitted task.
                string sqlCmd = string.Format("select * from {0} {1} limit {2},1",
                                                    StoreTaskTableName,
                                                    TaskStateWhere,
                                                    this.CurrentIndex - 1);
                return ConvertSqlCmdToSMSTask(sqlCmd);
            }
        }

        #endregion

        #region IEnumerator 成员
        public bool MoveNext()
        {
            // Compares the old index with a fresh Count and then advances; a task that changes
            // state between steps shifts which row the next Current returns.
            return this.CurrentIndex++ < this.Count;
        }

        public void Reset()
        {
            this.CurrentIndex = 0;
        }

        #endregion
    }
}
