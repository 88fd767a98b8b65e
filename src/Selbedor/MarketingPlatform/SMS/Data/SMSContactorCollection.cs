/*
 * Stores SMS contacts and contact groups in two database tables reached through an IDbAccess,
 * creating each table from the PropertyField-marked properties of its type when it is missing.
 * Writes go through Put, PutGroup and PutRange, which choose between an update and an insert by
 * first reading what is already stored. Reads map DataTable rows back to objects through
 * DbUtilities. The class is also its own enumerator: GetEnumerator resets a shared row index,
 * MoveNext advances it and re-counts the table, and Current fetches one contact at that index with
 * a limit query, so two loops over one instance share one position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    [Serializable]
    public class SMSContactorCollection : IEnumerable, IEnumerator
    {
        /// <summary>
        /// Row position shared by every enumeration of this instance; MoveNext raises it before
        /// Current reads it, so Current queries offset CurrentIndex - 1.
        /// </summary>
        private long CurrentIndex=0;
        /// <summary>
        /// Column names used as keys: AutoId is handed to the insert builder, UserId keys contacts,
        /// and GroupId keys groups and links a contact to its group.
        /// </summary>
        const string BaseFieldAutoId = "AutoId";
        const string BaseFieldUserId = "UserId";
        const string BaseFieldGroupId = "GroupId";
        private IDbAccess _dbConn;

        protected IDbAccess DbConn
        {
            get { return _dbConn; }
            set { _dbConn = value; }
        }

        public string StoreContactorTableName
        {
            get { return "tbSMSStore"; }
        }

        public string StoreGroupTableName
        {
            get { return "tbSMSContactorGroup"; }
        }

        /// <summary>
        /// Loads every stored contact just to count them, so each read runs a full select, and
        /// MoveNext reads it on every step.
        /// </summary>
        public int Count
        {
            get 
            {
                return GetAll().Length;
            }
        }

        /// <summary>
        /// The constructor already creates any missing tables, so the database behind dbAccess must
        /// be usable at this point.
        /// </summary>
        public SMSContactorCollection(IDbAccess dbAccess)
        {
            this.Initialize(dbAccess);
        }
        //生成表结构
        public void Initialize(IDbAccess dbAccess)
        {
            // Initialize can be called again to point the collection at another database; it only
            // creates the tables that are missing there.
            this.DbConn = dbAccess;
            //!!! 注意顺序 修改后 系统启动时 老DB的表不会更新 导致程序不能用
            BuildTableStruct(StoreGroupTableName, ConvertPropertyFieldsToDataColumns(typeof(SMSContactorGroup)));
            BuildTableStruct(StoreContactorTableName, ConvertPropertyFieldsToDataColumns(typeof(SMSContactor)));
        }
        //生成对应的数据表
        protected void BuildTableStruct(string tableName, DataColumn[] dcList)
        {
            // A table that already exists is kept as it is, even if the type now declares other
            // columns.
            if (!DbConn.ExistTable(tableName))
            {
                DbConn.CreateTable(tableName, dcList);
            }
        }
        //将Property转换成DataColumn
        protected static DataColumn[] ConvertPropertyFieldsToDataColumns(Type resultType)
        {
            List<DataColumn> fieldArray = new List<DataColumn>();
            // GetProperties returns the public properties; only those carrying a
            // PropertyFieldAttribute become columns, named after the property and typed by the
            // attribute's PhysicTypeForSqlite.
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
            // inherit is false, so only an attribute declared on the property itself counts; if
            // there are several, the first one returned is used, and null means the property is
            // not stored.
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

        public void Put(SMSContactor cnt)
        {
            // A contact counts as stored when a row with its UserId exists; then an update keyed
            // on UserId runs, otherwise an insert, with AutoId passed to the insert builder as its
            // key field.
            if (Get(cnt.UserId) != null)
            {
                DbConn.ExecuteNonQuery(
                            DbUtilities.GenerateUpdateSqlCommand(
                                typeof(SMSContactor), 
                                cnt,
                                BaseFieldUserId, 
                                StoreContactorTableName));
            }
            else
            {
                DbConn.ExecuteNonQuery(
                        DbUtilities.GenerateInsertSqlCommand(
                                typeof(SMSContactor), 
                                cnt, 
                                BaseFieldAutoId, 
                                StoreContactorTableName));
            }
        }

        public void PutGroup(SMSContactorGroup group)
        {
            // Reads every stored group and decides by the group's Equals whether it is already
            // stored; the update is then keyed on the GroupId column.
            if (Array.Exists(GetAllGroup(), g => g.Equals(group)))
            {
                DbConn.ExecuteNonQuery(
                            DbUtilities.GenerateUpdateSqlCommand(
                                typeof(SMSContactorGroup), 
                                group, 
                                BaseFieldGroupId, 
                                StoreGroupTableName));
            }
            else
            {
                DbConn.ExecuteNonQuery(
                        DbUtilities.GenerateInsertSqlCommand(
                                typeof(SMSContactorGroup), 
                                group, 
                                BaseFieldAutoId, 
                                StoreGroupTableName));
            }
        }

        public int PutRange(SMSContactor[] contactors)
        {
            // Contacts without a group are moved into the default group first; this changes the
            // caller's objects and lets them match stored rows of the default group in the lookup
            // below.
            foreach (var con in contactors)
            {
                if (string.IsNullOrEmpty(con.GroupId))
                {
                    con.GroupId = SMSContactorGroup.TheDefaultGroupId;
                }
            }

            int success = 0;
            // Snapshot taken once before any write, so two new input contacts with the same mobile
            // and group both land in insertList and are both inserted.
            SMSContactor[] existContactors = GetAll();
            List<SMSContactor> insertList = new List<SMSContactor>();
            List<SMSContactor> updateList = new List<SMSContactor>();
            foreach (SMSContactor c in contactors)
            {
                // A stored contact matches on the same Mobile and the same GroupId, both compared
                // ordinally; the same mobile in another group counts as a separate contact.
                SMSContactor stored = Array.Find<SMSContactor>(existContactors,
                    delegate(SMSContactor prc) { return string.Equals(prc.Mobile, c.Mobile) && prc.GroupId == c.GroupId; });
                if (stored != null)
                {
                    // Put finds the stored row by its UserId.
                    c.UserId = stored.UserId;
                    updateList.Add(c);
                }
                else
                {
                    if (string.IsNullOrEmpty(c.UserId))
                    {
                        // A new contact without an id gets a fresh GUID string, so every inserted
                        // row has a UserId that Put, Get and RemoveRange can key on.
                        c.UserId = Guid.NewGuid().ToString();
                    }
                    insertList.Add(c);
                }
            }

            // Only inserts are counted, and a failed insert is skipped without stopping the batch;
            // for example, 5 inputs of which 2 are stored and 1 insert fails return 2.
            foreach (SMSContactor cInsert in insertList)
            {
                try
                {
                    if (AddToDb(cInsert))
                    {
                        success++;
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                }
            }

            // Updates go through Put, which reads by UserId again before writing; their failures
            // only reach the debug output and they are never counted.
            foreach (SMSContactor cUpdate in updateList)
            {
                try
                {
                    Put(cUpdate);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                }
            }

            return success;
        }

        /// <summary>
        /// Inserts without the stored-row check that Put makes; any exception from building or
        /// running the command is swallowed and reported as false.
        /// </summary>
        private bool AddToDb(SMSContactor cnt)
        {
            try
            {
                DbConn.ExecuteNonQuery(
                        DbUtilities.GenerateInsertSqlCommand(
                                typeof(SMSContactor),
                                cnt,
                                BaseFieldAutoId,
                                StoreContactorTableName));
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Runs one delete per contact, keyed on UserId; a contact whose UserId is not stored
        /// deletes nothing.
        /// </summary>
        public void RemoveRange(SMSContactor[] contactorList)
        {
            foreach (SMSContactor c in contactorList)
            {
                DbConn.ExecuteNonQuery(
                    string.Format("delete from {0} where {1}=\"{2}\"",
                            StoreContactorTableName,
                            BaseFieldUserId,
                            EscapeSqlText(c.UserId))
                    );
            }
        }

        /// <summary>
        /// The group's UserId value is matched against the GroupId column; contacts that point to
        /// the group are left in place.
        /// </summary>
        public void RemoveGroup(SMSContactorGroup group)
        {
            DbConn.ExecuteNonQuery(
                string.Format("delete from {0} where {1}=\"{2}\"",
                        StoreGroupTableName,
                        BaseFieldGroupId,
                        EscapeSqlText(group.UserId))
                );
        }

        /// <summary>
        /// Returns null when no row has this UserId, otherwise the first row that matches.
        /// </summary>
        public SMSContactor Get(string userId)
        {
            return ConvertSqlCmdToSMSContactor(
                DbUtilities.GenerateSingleKeySelectorSqlCommand(
                            typeof(SMSContactor),
                            userId, 
                            BaseFieldUserId, 
                            StoreContactorTableName)
                );
        }

        public SMSContactor[] GetAll()
        {
            return ConvertSqlCmdToSMSContactorList(
                            DbUtilities.GenerateSelectAllSqlCommand(
                                    typeof(SMSContactor), 
                                    StoreContactorTableName)
                            ).ToArray();
        }

        public SMSContactor[] GetAllByGroup(SMSContactorGroup group)
        {
            // Selects the contacts whose GroupId equals the group's UserId, which is the same
            // value FormImportData writes into a contact's GroupId.
            string sqlCmd = string.Format("select * from {0} where {1}=\"{2}\"",
                StoreContactorTableName,
                BaseFieldGroupId,
                EscapeSqlText(group.UserId));

            return ConvertSqlCmdToSMSContactorList(sqlCmd).ToArray();
        }

        public bool HasContained(string userId)
        {
            return Get(userId) != null;
        }

        public SMSContactorGroup[] GetAllGroup()
        {
            return ConvertSqlCmdToSMSGroupList(
                            DbUtilities.GenerateSelectAllSqlCommand(
                                    typeof(SMSContactorGroup),
                                    StoreGroupTableName)
                            ).ToArray();
        }

        private static string EscapeSqlText(string value)
        {
            // Doubles each double quote so the value stays inside the "..." literal of the
            // statements here, e.g. a"b becomes a""b; null passes through.
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        private SMSContactor ConvertSqlCmdToSMSContactor(DbSqlCommand cmdLine)
        {
            return
                DbConn.GetSingleResult(cmdLine,
                    delegate(DataTable dt)
                    {
                        // An empty result gives null; if there are several rows, only the first is
                        // converted.
                        if (dt.Rows.Count == 0)
                        {
                            return null;
                        }
                        return ConvertDataRowToSMSContactor(dt.Rows[0]);
                    });
        }
        private List<SMSContactor> ConvertSqlCmdToSMSContactorList(DbSqlCommand cmdLine)
        {
            return
                DbConn.GetSingleResult(cmdLine,
                    delegate(DataTable dt)
                    {
                        // Converts every returned row in the order the query returns them; an
                        // empty table gives an empty list.
                        List<SMSContactor> list = new List<SMSContactor>();
                        foreach (DataRow row in dt.Rows)
                        {
                            list.Add(ConvertDataRowToSMSContactor(row));
                        }
                        return list;
                    });
        }

        private static SMSContactor ConvertDataRowToSMSContactor(DataRow row)
        {
            return (SMSContactor)DbUtilities.ConvertDataRowToType(row, typeof(SMSContactor));
        }
        private static void ConvertSMSContactorToDataRow(DataRow row, object targetData, bool isNew)
        {
            DbUtilities.ConvertTypeToDataRow((SMSContactor)targetData, row, isNew);
        }
        /// <summary>
        /// The two-argument form treats the row as an existing one by passing isNew as false.
        /// </summary>
        private static void ConvertSMSContactorToDataRow(DataRow row, object targetData)
        {
            ConvertSMSContactorToDataRow(row, (SMSContactor)targetData, false);
        }

        private List<SMSContactorGroup> ConvertSqlCmdToSMSGroupList(DbSqlCommand cmdLine)
        {
            return
                DbConn.GetSingleResult(cmdLine,
                    delegate(DataTable dt)
                    {
                        List<SMSContactorGroup> list = new List<SMSContactorGroup>();
                        foreach (DataRow row in dt.Rows)
                        {
                            list.Add(ConvertDataRowToSMSGroup(row));
                        }
                        return list;
                    });
        }

        private static SMSContactorGroup ConvertDataRowToSMSGroup(DataRow row)
        {
            return (SMSContactorGroup)DbUtilities.ConvertDataRowToType(row, typeof(SMSContactorGroup));
        }
        private static void ConvertSMSGroupToDataRow(DataRow row, object targetData, bool isNew)
        {
            DbUtilities.ConvertTypeToDataRow((SMSContactorGroup)targetData, row, isNew);
        }
        private static void ConvertSMSGroupToDataRow(DataRow row, object targetData)
        {
            ConvertSMSGroupToDataRow(row, (SMSContactorGroup)targetData, false);
        }

        #region IEnumerable 成员

        public IEnumerator GetEnumerator()
        {
            // Returns this instance itself after resetting the index, so every loop over one
            // collection moves the same position.
            this.CurrentIndex = 0; 
            return this;
        }

        public object Current
        {
            get {
                // After the first MoveNext, CurrentIndex is 1, so this reads "limit 0,1", the
                // first row; there is no order by, so row order is whatever the database returns.
                string sqlCmd = string.Format("select * from {1} limit {0},1",this.CurrentIndex - 1,this.StoreContactorTableName);
                return ConvertSqlCmdToSMSContactor(sqlCmd);
            }
        }

        #endregion

        #region IEnumerator 成员

        public bool MoveNext()
        {
            // Post-increment compares the old index with the current row count and then advances;
            // with 2 rows it returns true, true, false and leaves CurrentIndex at 3.
            return this.CurrentIndex++ < this.Count;
        }

        public void Reset()
        {
            this.CurrentIndex = 0;
        }

        #endregion
    }
}
