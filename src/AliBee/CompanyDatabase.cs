/*
 * Keeps scraped companies, marketing tasks and one mission table per task in a single database
 * file through TCAccessDatabase, as Access or SQLite according to Program.UseSqlite. Open stores
 * the file name, opens the file, and creates the company and task tables or adds the columns an
 * older file lacks; the table members below depend on it having run. Insert adds a company unless
 * its cid is already present. A filter table is a timestamped copy of a subset of companies, and
 * CreateMissionTable copies companies from such a source into a task's table, with time,
 * XML-record and count columns for each of four channels. BeginDataIterator, MoveToNextTable and
 * GetCurrentTableList walk the company table and then every mission table through shared fields,
 * and MergeDatabase adds other files' new companies to a target file.
 */
using SelbeDor.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace AliBee
{
    internal class CompanyDatabase : TCAccessDatabase, IOutputDataWriter, IBrowseDatabase
    {
        /// <summary>
        /// These constants name the columns both when tables are built and when rows are read and
        /// written; renaming one leaves older files with the old column, beside which
        /// RepairTableStruct then adds the new name.
        /// </summary>
        public const string CompanyInfoTableName = "tbCompany";
        public const string FieldNameOfId = "cid";
        public const string FieldNameOfName = "cpname";
        private const string FieldNameOfRunModel = "runmodel";
        public const string FieldNameOfMainBussiness = "mainbus";
        /// <summary>
        /// regyear, p4p, trustnum, trustyear, mpcode, mprovince and mcity exist in the schema, but
        /// SetDataRow and GetDataFromRow never touch them; only MergeOneDbFile, which copies whole
        /// rows, carries their values.
        /// </summary>
        private const string FieldNameOfRegistYear = "regyear";
        private const string FieldNameOfFounding = "founding";
        private const string FieldNameOfIsP4p = "p4p";
        private const string FieldNameOfTrustNumber = "trustnum";
        private const string FieldNameOfTrustYear = "trustyear";
        public const string FieldNameOfMemberType = "mebtp";
        public const string FieldNameOfMemberId = "mid";
        public const string FieldNameOfMemberName = "mname";
        public const string FieldNameOfMemberSexual = "msex";
        public const string FieldNameOfMemberPosition = "mpos";
        public const string FieldNameOfMemberTelphone = "mtel";
        public const string FieldNameOfMemberFax = "mfax";
        public const string FieldNameOfMemberMobile = "mmob";
        public const string FieldNameOfAddress = "madr";
        private const string FieldNameOfPostCode = "mpcode";
        public const string FieldNameOfEmails = "memls";
        public const string FieldNameOfWebsites = "mwebs";
        public const string FieldNameOfProvince = "mprovince";
        public const string FieldNameOfCity = "mcity";
        /// <summary>
        /// pkcid goes to SetPrimaryKey together with cid and is never added as a field.
        /// </summary>
        private const string FieldNamePrimaryKey = "pkcid";
        private const string FieldNameOfBrandName = "brandname";
        private const string FieldNameOfLegalPerson = "LegalPerson";
        private const string FieldNameOfCerSystem = "cersystem";
        private const string FieldNameOfEmployeesNum = "employeesnum";
        public const string MarkingTaskTableName = "tbMarkingTask";
        public const string MarkingTaskId = "mktid";
        public const string MarkingTaskName = "mktask";
        public const string MarkingTaskCreateTime = "mkcttm";
        public const string MarkingTaskOpTime = "mkoptm";
        public const string MarkingTaskCount = "mktcnt";
        public const string MarkingTaskDoneCount = "mkdntcnt";
        public const string MarkingTaskFilteCondition = "mkfiltecond";
        public const string MarkingTaskLastIndexMassWW = "lstidxmww";
        public const string MarkingTaskLastIndexMassSMS = "lstidxsms";
        public const string MarkingTaskLastIndexMassPM = "lstidxmpm";
        public const string MarkingTaskLastIndexMassEM = "lstidxmem";
        public const string PrimaryKeyOfMarkingTask = "pkmkt";
        public const string MissionTableName = "tbMission";
        public const string MissionId = "misid";
        public const string MissionType = "mistype";
        public const string MissionTime = "mistm";
        public const string MissionContent = "miscnt";
        public const string MissionCount = "miscount";
        public const string MissionTimeSMS = "mistmsms";
        public const string MissionContentSMS = "miscntsms";
        public const string MissionCountSMS = "miscountsms";
        public const string MissionTimePM = "mistmpm";
        public const string MissionContentPM = "miscntpm";
        public const string MissionCountPM = "miscountpm";
        public const string MissionTimeEmail = "mistmem";
        public const string MissionContentEmail = "miscntem";
        public const string MissionCountEmail = "miscountem";
        public const string MissionMemo = "mismem";
        public const string MissionOrderId = "misoid";
        public const string PrimaryKeyOfMission = "pkmis";
        /// <summary>
        /// Lengths passed to Text, giving TEXT(255) and TEXT(64) columns.
        /// </summary>
        private const int LongChar = 255;
        private const int ShortChar = 64;
        private string _dbFileName;

        public CompanyDatabase()
        {
            // The flag is copied when the object is built, so a later change to Program.UseSqlite
            // leaves existing instances as they were.
            UseSqlite = Program.UseSqlite;
        }

        public string DbFileName
        {
            get
            {
                return _dbFileName;
            }
            set
            {
                _dbFileName = value;
            }
        }

        public override void Open(string fileName)
        {
            // The name is stored before base.Open, so FileName holds it even if opening throws.
            DbFileName = fileName;
            base.Open(fileName);
            // Every Open brings the file up to the current schema before anything else reads it.
            InitializeTable();
        }

        private void InitializeTable()
        {
            // The two tables are checked separately, so a file with companies but no task table
            // gets only the task table created.
            if (!TableExists(CompanyInfoTableName))
                CreateNewTable(GetTableBuilder(CompanyInfoTableName).ToString());
            else
                RepairTableStruct(CompanyInfoTableName);
            if (!TableExists(MarkingTaskTableName))
                BuildMarkingTaskTable(MarkingTaskTableName);
            else
                RepairTableStruct_MarkingTask(MarkingTaskTableName);
        }

        /// <summary>
        /// Files made by an older version lack the columns added since: add them.
        /// </summary>
        private void RepairTableStruct(string tableName)
        {
            RepairTableStruct(tableName, GetTableBuilder(tableName));
        }

        private void RepairTableStruct_MarkingTask(string tableName)
        {
            RepairTableStruct(tableName, GetMarkingTaskTableBuilder(tableName));
        }

        private void RepairTableStruct(string tableName, ProcedureScriptBuilder builder)
        {
            // Repair only adds missing columns, matched by case-insensitive name; it never drops a
            // column or changes the type of an existing one.
            var columns = GetColumnSchema(tableName);
            foreach (var field in builder.Fields)
            {
                if (!ExistsField(columns, field.Key))
                    AddFields(tableName, field.Key, field.Value);
            }
        }

        private static bool ExistsField(DataRowCollection dataRowCollection, string fieldName)
        {
            foreach (DataRow row in dataRowCollection)
            {
                // A schema row whose ColumnName isn't a string counts as no match.
                if (string.Equals(row["ColumnName"] as string, fieldName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        private void AddFields(string tableName, string fieldName, string fieldType)
        {
            // The type text goes into the statement as given, e.g. ALTER TABLE tbCompany ADD
            // COLUMN mpcode TEXT(64).
            ExecuteNonQuery(string.Format("ALTER TABLE {0} ADD COLUMN {1} {2}", tableName, fieldName, fieldType));
        }

        private void AddFields(string tableName, string fieldName, string fieldType, int len)
        {
            // Appends the length, so (t, f, TEXT, 64) adds a TEXT(64) column.
            AddFields(tableName, fieldName, string.Format("{0}({1})", fieldType, len));
        }

        private static string Text(int len)
        {
            // Text(64) gives TEXT(64).
            return string.Format("TEXT({0})", len);
        }

        /// <summary>
        /// LONGTEXT is a Memo field in Access and a TEXT column in SQLite.
        /// </summary>
        private const string MemoType = "LONGTEXT";

        private static ProcedureScriptBuilder GetTableBuilder(string tableName)
        {
            // One builder yields the CREATE text, the columns RepairTableStruct checks and the
            // list BuildFieldNameList copies, so a field added in AddCompanyFields reaches all
            // three.
            var builder = new ProcedureScriptBuilder(tableName);
            AddCompanyFields(builder);
            // The key covers cid; Insert's count check keeps a second row with the same cid from
            // being sent.
            builder.SetPrimaryKey(FieldNamePrimaryKey, FieldNameOfId);
            return builder;
        }

        private static void AddCompanyFields(ProcedureScriptBuilder builder)
        {
            // Shared with CreateMissionTable, so every mission table carries each company column
            // too.
            builder.AddField(FieldNameOfId, Text(ShortChar));
            builder.AddField(FieldNameOfName, Text(LongChar));
            builder.AddField(FieldNameOfRunModel, Text(ShortChar));
            builder.AddField(FieldNameOfMainBussiness, MemoType);
            builder.AddField(FieldNameOfRegistYear, Text(ShortChar));
            builder.AddField(FieldNameOfFounding, Text(ShortChar));
            builder.AddField(FieldNameOfIsP4p, "INTEGER");
            builder.AddField(FieldNameOfTrustNumber, "INTEGER");
            builder.AddField(FieldNameOfTrustYear, "INTEGER");
            builder.AddField(FieldNameOfMemberType, "INTEGER");
            builder.AddField(FieldNameOfMemberId, Text(ShortChar));
            builder.AddField(FieldNameOfMemberName, Text(ShortChar));
            builder.AddField(FieldNameOfMemberSexual, Text(ShortChar));
            builder.AddField(FieldNameOfMemberPosition, Text(ShortChar));
            builder.AddField(FieldNameOfMemberTelphone, Text(LongChar));
            builder.AddField(FieldNameOfMemberFax, Text(LongChar));
            builder.AddField(FieldNameOfMemberMobile, Text(LongChar));
            builder.AddField(FieldNameOfAddress, Text(LongChar));
            builder.AddField(FieldNameOfPostCode, Text(ShortChar));
            builder.AddField(FieldNameOfEmails, Text(LongChar));
            builder.AddField(FieldNameOfWebsites, Text(LongChar));
            builder.AddField(FieldNameOfProvince, Text(ShortChar));
            builder.AddField(FieldNameOfCity, Text(ShortChar));
            builder.AddField(FieldNameOfBrandName, Text(LongChar));
            builder.AddField(FieldNameOfLegalPerson, Text(ShortChar));
            builder.AddField(FieldNameOfCerSystem, Text(LongChar));
            builder.AddField(FieldNameOfEmployeesNum, Text(ShortChar));
        }

        /// <summary>
        /// exists tells whether the company was there already; it is then left as it is.
        /// </summary>
        public void Insert(CompanyInfo info, out bool exists)
        {
            // cid is matched as a parameter; a company already present is left unchanged even when
            // the new info differs.
            exists = Convert.ToInt32(ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1}=?", CompanyInfoTableName, FieldNameOfId), info.Id)) > 0;
            if (exists)
                return;
            // The empty select gives a DataTable with the table's columns and no rows; the one new
            // row is written back by UpdateDataTable using the same statement.
            var dt = ExecuteDataTableSqlCommand(EmptySelect(CompanyInfoTableName));
            var row = dt.NewRow();
            SetDataRow(row, info);
            dt.Rows.Add(row);
            UpdateDataTable(EmptySelect(CompanyInfoTableName), ref dt);
        }

        private static string EmptySelect(string tableName)
        {
            // 1=0 never holds, so only the columns come back.
            return string.Format("SELECT * FROM {0} WHERE 1=0", tableName);
        }

        internal void InsertEmail(string email, CompanyInfo companyInfo)
        {

        }


        private static void SetDataRow(DataRow row, CompanyInfo info)
        {
            // SetDataRow and GetDataFromRow mirror each other; a column added to one needs adding
            // to the other.
            row[FieldNameOfId] = info.Id;
            row[FieldNameOfName] = info.CompanyName;
            row[FieldNameOfRunModel] = info.BusinessPattern;
            row[FieldNameOfMainBussiness] = info.MainBusiness;
            row[FieldNameOfFounding] = info.Funding;
            // The member type is stored as its integer value and read back through
            // GetDataRowEnumValue.
            row[FieldNameOfMemberType] = (int)info.TargetType;
            row[FieldNameOfMemberId] = info.WangWanrNo;
            row[FieldNameOfMemberName] = info.Contactor;
            row[FieldNameOfMemberSexual] = info.Gender;
            row[FieldNameOfMemberPosition] = info.Position;
            row[FieldNameOfMemberTelphone] = info.Telephone;
            row[FieldNameOfMemberFax] = info.Fax;
            row[FieldNameOfMemberMobile] = info.Mobile;
            row[FieldNameOfAddress] = info.CompanyAddress;
            row[FieldNameOfEmails] = info.Email;
            // AlibabaUrl is kept in the mwebs column.
            row[FieldNameOfWebsites] = info.AlibabaUrl;
            row[FieldNameOfBrandName] = info.BrandName;
            row[FieldNameOfLegalPerson] = info.LegalPerson;
            row[FieldNameOfCerSystem] = info.CertificationSystem;
            row[FieldNameOfEmployeesNum] = info.EmployeesNum;
        }

        private CompanyInfo GetDataFromRow(DataRow row)
        {
            return GetDataFromRow(row, false);
        }

        private CompanyInfo GetDataFromRow(DataRow row, bool ignoreId)
        {
            var info = new CompanyInfo();
            // Callers in this class reach it through the one-argument overload, so the id is
            // always read.
            if (!ignoreId)
                info.Id = GetDataRowStringValue(row, FieldNameOfId);
            info.CompanyName = GetDataRowStringValue(row, FieldNameOfName);
            info.BusinessPattern = GetDataRowStringValue(row, FieldNameOfRunModel);
            info.MainBusiness = GetDataRowStringValue(row, FieldNameOfMainBussiness);
            info.Funding = GetDataRowStringValue(row, FieldNameOfFounding);
            info.TargetType = GetDataRowEnumValue<ClubNumberType>(row, FieldNameOfMemberType);
            info.WangWanrNo = GetDataRowStringValue(row, FieldNameOfMemberId);
            info.Contactor = GetDataRowStringValue(row, FieldNameOfMemberName);
            info.Gender = GetDataRowStringValue(row, FieldNameOfMemberSexual);
            info.Position = GetDataRowStringValue(row, FieldNameOfMemberPosition);
            info.Telephone = GetDataRowStringValue(row, FieldNameOfMemberTelphone);
            info.Fax = GetDataRowStringValue(row, FieldNameOfMemberFax);
            info.Mobile = GetDataRowStringValue(row, FieldNameOfMemberMobile);
            info.CompanyAddress = GetDataRowStringValue(row, FieldNameOfAddress);
            info.Email = GetDataRowStringValue(row, FieldNameOfEmails);
            info.AlibabaUrl = GetDataRowStringValue(row, FieldNameOfWebsites);
            info.BrandName = GetDataRowStringValue(row, FieldNameOfBrandName);
            info.LegalPerson = GetDataRowStringValue(row, FieldNameOfLegalPerson);
            info.CertificationSystem = GetDataRowStringValue(row, FieldNameOfCerSystem);
            info.EmployeesNum = GetDataRowStringValue(row, FieldNameOfEmployeesNum);
            return info;
        }

        /// <summary>
        /// cmdLine is any SQL whose rows carry the company columns; each row becomes a CompanyInfo.
        /// </summary>
        public CompanyInfoCollection GetListFromSqlCmd(string cmdLine)
        {
            return ToCompanyList(ExecuteDataTableSqlCommand(cmdLine));
        }

        private CompanyInfoCollection ToCompanyList(DataTable dt)
        {
            // The method group binds to the one-argument GetDataFromRow, the only overload that
            // matches Func<DataRow, CompanyInfo>.
            return ToCompanyList(dt, GetDataFromRow);
        }

        private CompanyInfoCollection ToMissionList(DataTable dt)
        {
            // Mission rows carry the company columns, so each one maps like a company plus its
            // four channels' records.
            return ToCompanyList(dt, GetMissionDataFromRow);
        }

        private static CompanyInfoCollection ToCompanyList(DataTable dt, Func<DataRow, CompanyInfo> fromRow)
        {
            var list = new CompanyInfoCollection();
            foreach (DataRow row in dt.Rows)
                list.Add(fromRow(row));
            return list;
        }

        public CompanyInfoCollection GetAllList()
        {
            // Reads every company at once, with no paging.
            return GetListFromSqlCmd("SELECT * FROM " + CompanyInfoTableName);
        }

        public CompanyInfoCollection GetListFormPage(int page, int itemsOfEveryPage)
        {
            return FilteTable_GetListFormPage(CompanyInfoTableName, page, itemsOfEveryPage);
        }

        public CompanyInfoCollection GetList(int startIndex, int maxCount)
        {
            // startIndex is an offset from 0; the page methods derive it as (page - 1) *
            // itemsOfEveryPage.
            return ToCompanyList(ExecutePagedDataTable("SELECT * FROM " + CompanyInfoTableName, startIndex, maxCount));
        }

        public int GetTotalCount()
        {
            // Counts the company table through the same call used for filter tables.
            return FilteTable_GetTotalCount(CompanyInfoTableName);
        }

        internal int GetCompleteNumFun()
        {
            return 0;
        }

        internal int GetLastTaskId(int lastIndex)
        {
            return 0;
        }

        internal int GetRealEmailNumFun()
        {
            return 0;
        }

        internal int GetRealCurrentIndex(int currentIndex)
        {
            return 0;
        }

        public string FilteTable_CreateNew(string where, string lastTempTableName)
        {
            // The caller's previous filter table is dropped first, so passing back the last
            // returned name keeps only one filter table alive.
            if (!string.IsNullOrEmpty(lastTempTableName) && TableExists(lastTempTableName))
                DropTable(lastTempTableName);
            // The name ends with the local time to the millisecond, in yyyyMMddHHmmssfff form.
            string tableName = "tbFilte" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            CreateNewTable(GetTableBuilder(tableName).ToString());
            string fields = BuildFieldNameList(CompanyInfoTableName);
            // where is raw SQL placed after WHERE; only columns the company table really has are
            // copied, in builder order.
            ExecuteNonQuery(string.Format("INSERT INTO {0} ({1}) SELECT {1} FROM {2} WHERE {3}", tableName, fields, CompanyInfoTableName, where));
            return tableName;
        }

        public int FilteTable_GetTotalCount(string tableName)
        {
            // Works for any table name: company, filter or mission.
            return GetCountFromSqlCommand("SELECT COUNT(*) FROM " + tableName);
        }

        public CompanyInfoCollection FilteTable_GetListFormPage(string tableName, int page, int itemsOfEveryPage)
        {
            // Pages start at 1: page 3 of 20 items reads from offset 40, up to 20 rows.
            return ToCompanyList(ExecutePagedDataTable("SELECT * FROM " + tableName, (page - 1) * itemsOfEveryPage, itemsOfEveryPage));
        }

        /// <summary>
        /// The company columns that the table holds, comma separated.
        /// </summary>
        private string BuildFieldNameList(string tableName)
        {
            // GetTableBuilder lists the company fields whatever name it is given, so this keeps
            // those of them that the table holds, in the order they are built.
            var columns = GetColumnSchema(tableName);
            var names = new List<string>();
            foreach (var field in GetTableBuilder(tableName).Fields)
            {
                if (ExistsField(columns, field.Key))
                    names.Add(field.Key);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Used only when the table is missing; an existing table is repaired through
        /// GetMarkingTaskTableBuilder directly.
        /// </summary>
        protected virtual void BuildMarkingTaskTable(string tableName)
        {
            CreateNewTable(GetMarkingTaskTableBuilder(tableName).ToString());
        }

        private static ProcedureScriptBuilder GetMarkingTaskTableBuilder(string tableName)
        {
            var builder = new ProcedureScriptBuilder(tableName);
            builder.AddField(MarkingTaskId, "INTEGER");
            builder.AddField(MarkingTaskName, Text(LongChar));
            builder.AddField(MarkingTaskCreateTime, "DATETIME");
            builder.AddField(MarkingTaskOpTime, "DATETIME");
            builder.AddField(MarkingTaskCount, "INTEGER");
            builder.AddField(MarkingTaskDoneCount, "INTEGER");
            builder.AddField(MarkingTaskFilteCondition, MemoType);
            builder.AddField(MarkingTaskLastIndexMassWW, "INTEGER");
            builder.AddField(MarkingTaskLastIndexMassSMS, "INTEGER");
            builder.AddField(MarkingTaskLastIndexMassPM, "INTEGER");
            builder.AddField(MarkingTaskLastIndexMassEM, "INTEGER");
            builder.SetPrimaryKey(PrimaryKeyOfMarkingTask, MarkingTaskId);
            return builder;
        }

        /// <summary>
        /// The task gets the next free id.
        /// </summary>
        public void InsertMarkingTask(MarkingTask task)
        {
            // The new id is one past the largest: an empty table gives DBNull and id 1, and ids 1,
            // 2 and 5 give 6, so ids below the maximum are not reused.
            object maxId = ExecuteScalar(string.Format("SELECT MAX({0}) FROM {1}", MarkingTaskId, MarkingTaskTableName));
            task.Id = maxId == DBNull.Value ? 1 : Convert.ToInt32(maxId) + 1;
            var dt = ExecuteDataTableSqlCommand(EmptySelect(MarkingTaskTableName));
            var row = dt.NewRow();
            SetMarkingTaskDataRow(row, task);
            dt.Rows.Add(row);
            UpdateDataTable(EmptySelect(MarkingTaskTableName), ref dt);
        }

        protected static void SetMarkingTaskDataRow(DataRow row, MarkingTask task)
        {
            row[MarkingTaskId] = task.Id;
            row[MarkingTaskName] = task.Name;
            row[MarkingTaskCreateTime] = task.CreateTime;
            row[MarkingTaskOpTime] = task.OpTime;
            row[MarkingTaskCount] = task.Count;
            row[MarkingTaskDoneCount] = task.DoneCount;
            row[MarkingTaskFilteCondition] = task.FilteCondition;
            row[MarkingTaskLastIndexMassWW] = task.LastIndexMassWW;
            row[MarkingTaskLastIndexMassSMS] = task.LastIndexMassSMS;
            row[MarkingTaskLastIndexMassPM] = task.LastIndexMassPM;
            row[MarkingTaskLastIndexMassEM] = task.LastIndexMassEM;
        }

        protected static MarkingTask GetMarkingTaskDataRow(DataRow row)
        {
            // Reverses SetMarkingTaskDataRow field by field; a new field must be added to both
            // methods and to GetMarkingTaskTableBuilder.
            return new MarkingTask
            {
                Id = GetDataRowIntValue(row, MarkingTaskId),
                Name = GetDataRowStringValue(row, MarkingTaskName),
                CreateTime = GetDataRowDateTimeValue(row, MarkingTaskCreateTime),
                OpTime = GetDataRowDateTimeValue(row, MarkingTaskOpTime),
                Count = GetDataRowIntValue(row, MarkingTaskCount),
                DoneCount = GetDataRowIntValue(row, MarkingTaskDoneCount),
                FilteCondition = GetDataRowStringValue(row, MarkingTaskFilteCondition),
                LastIndexMassWW = GetDataRowIntValue(row, MarkingTaskLastIndexMassWW),
                LastIndexMassSMS = GetDataRowIntValue(row, MarkingTaskLastIndexMassSMS),
                LastIndexMassPM = GetDataRowIntValue(row, MarkingTaskLastIndexMassPM),
                LastIndexMassEM = GetDataRowIntValue(row, MarkingTaskLastIndexMassEM),
            };
        }

        public void UpdateMarkingTask(MarkingTask mkTask)
        {
            // Every row with the task's id gets all its fields rewritten, the id included; no
            // match writes nothing.
            var dt = ExecuteDataTable(string.Format("SELECT * FROM {0} WHERE {1}=?", MarkingTaskTableName, MarkingTaskId), mkTask.Id);
            foreach (DataRow row in dt.Rows)
                SetMarkingTaskDataRow(row, mkTask);
            UpdateDataTable(EmptySelect(MarkingTaskTableName), ref dt);
        }

        public MarkingTaskCollection GetMarkingTaskListFromSql(string cmdLine)
        {
            return ToMarkingTaskList(ExecuteDataTableSqlCommand(cmdLine));
        }

        private static MarkingTaskCollection ToMarkingTaskList(DataTable dt)
        {
            var list = new MarkingTaskCollection();
            foreach (DataRow row in dt.Rows)
                list.Add(GetMarkingTaskDataRow(row));
            return list;
        }

        public MarkingTaskCollection GetAllMarkingTaskList()
        {
            // Tasks come back in ascending id order.
            return GetMarkingTaskListFromSql(string.Format("SELECT * FROM {0} ORDER BY {1}", MarkingTaskTableName, MarkingTaskId));
        }

        public MarkingTask GetMarkingTaskBySqlCommand(string sqlCmd)
        {
            var list = GetMarkingTaskListFromSql(sqlCmd);
            // Gives the first row of any SQL over the task table, or null when none matches.
            return list.Count > 0 ? list[0] : null;
        }

        public MarkingTask GetMarkingTaskByTaskName(string name)
        {
            // The name must match exactly; when several tasks share it, the first row returned
            // wins.
            var list = ToMarkingTaskList(ExecuteDataTable(string.Format("SELECT * FROM {0} WHERE {1}=?", MarkingTaskTableName, MarkingTaskName), name));
            return list.Count > 0 ? list[0] : null;
        }

        public int GetMarkingTaskDoneCount(string taskName)
        {
            var task = GetMarkingTaskByTaskName(taskName);
            // An unknown task name gives 0.
            return task == null ? 0 : task.DoneCount;
        }

        /// <summary>
        /// Removes the task and its mission table.
        /// </summary>
        public void RemoveMarkingTask(MarkingTask task)
        {
            ExecuteNonQuery(string.Format("DELETE FROM {0} WHERE {1}=?", MarkingTaskTableName, MarkingTaskId), task.Id);
            // The mission table is dropped only when it exists, so a task whose table is already
            // gone still gets its row removed.
            if (TableExists(task.MissionTableName))
                DropTable(task.MissionTableName);
        }

        public void CreateMissionTable(string tbName, string srcTbName)
        {
            // A mission table keys on misid and holds mistype, every company column, a memo and an
            // order id.
            var builder = new ProcedureScriptBuilder(tbName);
            builder.AddField(MissionId, Text(ShortChar));
            builder.AddField(MissionType, "INTEGER");
            AddCompanyFields(builder);
            builder.AddField(MissionMemo, MemoType);
            builder.AddField(MissionOrderId, Text(ShortChar));
            builder.SetPrimaryKey(PrimaryKeyOfMission, MissionId);
            CreateNewTable(builder.ToString());
            // The four channel column sets are added after creation, each time-content-count
            // triple as DATETIME, LONGTEXT and INTEGER.
            ModifyMissionTableStruct(tbName);
            string fields = BuildFieldNameList(srcTbName);
            // Each source company's cid fills both misid and cid; with fields cid,cpname the
            // statement is INSERT INTO t (misid,cid,cpname) SELECT cid,cid,cpname FROM src. The
            // source may be the company table or a filter table.
            ExecuteNonQuery(string.Format("INSERT INTO {0} ({1},{2}) SELECT {3},{2} FROM {4}", tbName, MissionId, fields, FieldNameOfId, srcTbName));
        }

        private void ModifyMissionTableStruct(string tbName)
        {
            // The WangWang channel uses the unsuffixed mistm, miscnt and miscount columns.
            AddMarkingDataStruct(tbName, MissionTime, MissionContent, MissionCount);
            AddSMSDataStruct(tbName);
            AddPMDataStruct(tbName);
            AddEmailDataStruct(tbName);
        }

        /// <summary>
        /// Each public Add…DataStruct method adds only missing columns, so calling it on a table
        /// that already has them changes nothing.
        /// </summary>
        public void AddSMSDataStruct(string tbName)
        {
            AddMarkingDataStruct(tbName, MissionTimeSMS, MissionContentSMS, MissionCountSMS);
        }

        public void AddPMDataStruct(string tbName)
        {
            AddMarkingDataStruct(tbName, MissionTimePM, MissionContentPM, MissionCountPM);
        }

        public void AddEmailDataStruct(string tbName)
        {
            AddMarkingDataStruct(tbName, MissionTimeEmail, MissionContentEmail, MissionCountEmail);
        }

        private void AddMarkingDataStruct(string tbName, string timeField, string contentField, string countField)
        {
            // The schema is read once and serves all three checks.
            var columns = GetColumnSchema(tbName);
            if (!ExistsField(columns, timeField))
                AddFields(tbName, timeField, "DATETIME");
            if (!ExistsField(columns, contentField))
                AddFields(tbName, contentField, MemoType);
            if (!ExistsField(columns, countField))
                AddFields(tbName, countField, "INTEGER");
        }

        public int GetTotalMissionCount(string taskTableName, string where)
        {
            // Counts a mission table's rows, optionally narrowed by a raw SQL condition.
            return GetCountFromSqlCommand("SELECT COUNT(*) FROM " + taskTableName + Where(where));
        }

        private static string Where(string where)
        {
            // An empty condition adds nothing; mistype=1 gives WHERE mistype=1 with a leading
            // space.
            return string.IsNullOrEmpty(where) ? string.Empty : " WHERE " + where;
        }

        public CompanyInfoCollection GetMissionListFormPage(string taskTableName, string where, int page, int itemsOfEveryPage)
        {
            // Same paging as the company table: page n starts at (n - 1) * itemsOfEveryPage.
            var dt = ExecutePagedDataTable("SELECT * FROM " + taskTableName + Where(where), (page - 1) * itemsOfEveryPage, itemsOfEveryPage);
            return ToMissionList(dt);
        }

        public CompanyInfoCollection GetMissionListFromSql(string cmdLine)
        {
            // cmdLine must return rows of a mission table, whose channel content columns
            // GetMarkingDataFromRow reads.
            return ToMissionList(ExecuteDataTableSqlCommand(cmdLine));
        }

        private CompanyInfo GetMissionDataFromRow(DataRow row)
        {
            var info = GetDataFromRow(row);
            var rec = GetMarkingDataFromRow(row);
            // WangWang, Sms, Pm and Email map to MarkingProcesses, SmsMarkingProcesses,
            // MailMarkingProcesses and EmMarkingProcesses; UpdateMarkingMissionData uses the same
            // pairing, so both must change together.
            info.MarkingProcesses = rec.WangWang;
            info.SmsMarkingProcesses = rec.Sms;
            info.MailMarkingProcesses = rec.Pm;
            info.EmMarkingProcesses = rec.Email;
            return info;
        }

        private static MarkingRecord GetMarkingDataFromRow(DataRow row)
        {
            return new MarkingRecord
            {
                WangWang = GetMarkingProcess(GetDataRowStringValue(row, MissionContent)),
                Sms = GetMarkingProcess(GetDataRowStringValue(row, MissionContentSMS)),
                Pm = GetMarkingProcess(GetDataRowStringValue(row, MissionContentPM)),
                Email = GetMarkingProcess(GetDataRowStringValue(row, MissionContentEmail)),
            };
        }

        /// <summary>
        /// One serializer is built when the class is first used and shared by every read and write
        /// of channel XML.
        /// </summary>
        private static readonly XmlSerializer MarkingProcessSerializer = new XmlSerializer(typeof(MarkingProcessCollection));

        private static MarkingProcessCollection GetMarkingProcess(string xml)
        {
            // A null or empty column gives an empty collection, so mission rows never carry a null
            // channel list.
            if (string.IsNullOrEmpty(xml))
                return new MarkingProcessCollection();
            // Text that isn't a serialized MarkingProcessCollection makes Deserialize throw.
            using (var reader = new StringReader(xml))
                return (MarkingProcessCollection)MarkingProcessSerializer.Deserialize(reader);
        }

        private static string GetMarkingProcessXml(MarkingProcessCollection processes)
        {
            using (var writer = new StringWriter())
            {
                // The channel content column stores this XML text, and GetMarkingProcess reads it
                // back.
                MarkingProcessSerializer.Serialize(writer, processes);
                return writer.ToString();
            }
        }

        private static void SetMarkingDataFromRow(MarkingRecord rec, DataRow row)
        {
            SetMarkingData(row, rec.WangWang, MissionTime, MissionContent, MissionCount);
            SetMarkingData(row, rec.Sms, MissionTimeSMS, MissionContentSMS, MissionCountSMS);
            SetMarkingData(row, rec.Pm, MissionTimePM, MissionContentPM, MissionCountPM);
            SetMarkingData(row, rec.Email, MissionTimeEmail, MissionContentEmail, MissionCountEmail);
        }

        /// <summary>
        /// A channel's columns: the time of its last marketing, its records as XML and their count.
        /// </summary>
        private static void SetMarkingData(DataRow row, MarkingProcessCollection processes, string timeField, string contentField, string countField)
        {
            // After Sort, the time column takes the last record's Time, or DBNull when HasTime is
            // false; the count column is the number of records.
            processes.Sort();
            row[timeField] = processes.HasTime ? (object)processes[processes.Count - 1].Time : DBNull.Value;
            row[contentField] = GetMarkingProcessXml(processes);
            row[countField] = processes.Count;
        }

        public void UpdateMarkingMissionData(CompanyInfo cpInfo, string tableName)
        {
            // The company's four collections are paired with channels the same way
            // GetMissionDataFromRow reads them.
            var rec = new MarkingRecord
            {
                WangWang = cpInfo.MarkingProcesses,
                Sms = cpInfo.SmsMarkingProcesses,
                Pm = cpInfo.MailMarkingProcesses,
                Email = cpInfo.EmMarkingProcesses,
            };
            // Rows are found by a misid equal to the company's Id; with no match nothing is
            // written.
            var dt = ExecuteDataTable(string.Format("SELECT * FROM {0} WHERE {1}=?", tableName, MissionId), cpInfo.Id);
            foreach (DataRow row in dt.Rows)
                SetMarkingDataFromRow(rec, row);
            UpdateDataTable(EmptySelect(tableName), ref dt);
        }

        /// <summary>
        /// FileName, DbFileName and FullDatabaseFilePath all read and write _dbFileName.
        /// </summary>
        public string FileName
        {
            get
            {
                return DbFileName;
            }
            set
            {
                DbFileName = value;
            }
        }

        public void Open()
        {
            // Opens whatever FileName holds, with the same table setup as Open(string).
            Open(FileName);
        }

        /// <summary>
        /// The file to open, as FileName.
        /// </summary>
        public string FullDatabaseFilePath
        {
            get { return FileName; }
            set { FileName = value; }
        }

        /// <summary>
        /// This class only stores these settings; none of its own members read them.
        /// </summary>
        public CompanyDatabase OwnDataBase { get; set; }
        public string SourceDbFilePath { get; set; }
        public string OutputDirPath { get; set; }
        public bool EnableSplite { get; set; }
        public int MaxSpliteCount { get; set; }
        public int StartIndex { get; set; }

        public void StartingWriteProcess()
        {
            // Hands itself and the .db extension to DataWriter.WriteProcess.
            DataWriter.WriteProcess(this, ".db");
        }

        /// <summary>
        /// Iterator state shared by the members below; BeginDataIterator must run first, or
        /// CurrentTableName reads a null list.
        /// </summary>
        private List<string> _dataTables;
        private int _currentTableIndex;

        /// <summary>
        /// Starts going through the tables that hold companies, the company table first, then
        /// each marketing task's mission table.
        /// </summary>
        public List<string> BeginDataIterator()
        {
            // The company table is always index 0, followed by the task tables in ascending task
            // id.
            _dataTables = new List<string> { CompanyInfoTableName };
            foreach (var task in GetAllMarkingTaskList())
                _dataTables.Add(task.MissionTableName);
            _currentTableIndex = 0;
            return _dataTables;
        }

        public void MoveToNextTable()
        {
            // There is no bound check here: past the last table, CurrentTableName throws
            // ArgumentOutOfRangeException.
            _currentTableIndex++;
        }

        public string CurrentTableName
        {
            get { return _dataTables[_currentTableIndex]; }
        }

        public CompanyInfoCollection GetCurrentTableList()
        {
            // Index 0 is read as plain companies, and any other index as mission rows with channel
            // records.
            if (_currentTableIndex == 0)
                return GetAllList();
            return GetMissionListFromSql("SELECT * FROM " + CurrentTableName);
        }

        public void Dispose()
        {
            // Dispose calls Close and nothing else.
            Close();
        }

        public void WriteRange(CompanyInfoCollection infoList)
        {
            bool exists;
            // exists is ignored, so companies whose cid is present are skipped silently; each new
            // company costs one query and one write.
            foreach (var info in infoList)
                Insert(info, out exists);
        }

        public static void MergeDatabase(string targetDbFileName, string[] srcFileGroup)
        {
            // The target opens with Database.DefaultPasswd, while each source is opened with the
            // target's FilePasswd.
            var target = Database.GetDBConnByMdbFile(targetDbFileName, Database.DefaultPasswd);
            try
            {
                target.Open();
                foreach (var srcFile in srcFileGroup)
                    target.MergeOneDbFile(srcFile);
            }
            finally
            {
                // The target is closed even when a source fails.
                target.Close();
            }
        }

        /// <summary>
        /// Adds the source's companies whose id the target lacks, with every company column.
        /// </summary>
        private void MergeOneDbFile(string srcFile)
        {
            var src = Database.GetDBConnByMdbFile(srcFile, FilePasswd);
            DataTable srcRows;
            try
            {
                src.Open();
                // The source's own company columns decide which ones are read, and the source is
                // closed before the target is written.
                srcRows = src.ExecuteDataTableSqlCommand(string.Format("SELECT {0} FROM {1}", src.GetMergeFieldsList(), CompanyInfoTableName));
            }
            finally
            {
                src.Close();
            }
            var dt = ExecuteDataTableSqlCommand(EmptySelect(CompanyInfoTableName));
            // ids starts with the target's cids, and a false Add skips cids already in the target
            // as well as repeats inside the source; e.g. source cids a, b, a against target a adds
            // only b.
            var ids = new HashSet<string>();
            foreach (DataRow row in ExecuteDataTableSqlCommand("SELECT " + FieldNameOfId + " FROM " + CompanyInfoTableName).Rows)
                ids.Add(GetDataRowStringValue(row, FieldNameOfId));
            foreach (DataRow srcRow in srcRows.Rows)
            {
                if (!ids.Add(GetDataRowStringValue(srcRow, FieldNameOfId)))
                    continue;
                var row = dt.NewRow();
                foreach (DataColumn col in srcRows.Columns)
                    row[col.ColumnName] = srcRow[col];
                dt.Rows.Add(row);
            }
            // All new rows are written back in one UpdateDataTable call.
            UpdateDataTable(EmptySelect(CompanyInfoTableName), ref dt);
        }

        private string GetMergeFieldsList()
        {
            // Lists the columns this file's company table holds, for the source's SELECT.
            return BuildFieldNameList(CompanyInfoTableName);
        }
    }
}
