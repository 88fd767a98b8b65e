using SelbeDor.Data;
using System.Data;

namespace AliBee
{
    /// <summary>
    /// Besides the TCAccessDatabase base, this class serves as an IOutputDataWriter and an
    /// IBrowseDatabase, so it can be passed wherever either one is expected.
    /// </summary>
    internal class CompanyDatabase : TCAccessDatabase, IOutputDataWriter, IBrowseDatabase
    {
        /// <summary>
        /// These strings are the table and column names stored inside database files. Changing a
        /// value leaves files made earlier with the old name.
        /// </summary>
        public const string CompanyInfoTableName = "tbCompany";
        public const string FieldNameOfId = "cid";
        public const string FieldNameOfName = "cpname";
        private const string FieldNameOfRunModel = "runmodel";
        public const string FieldNameOfMainBussiness = "mainbus";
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
        /// Primary key names are kept apart from the id columns they cover, as with pkcid for cid.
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
        /// <summary>
        /// There is one last-index column per channel suffix (MassWW, MassSMS, MassPM, MassEM).
        /// Each channel keeps its own resume position within a task.
        /// </summary>
        public const string MarkingTaskLastIndexMassWW = "lstidxmww";
        public const string MarkingTaskLastIndexMassSMS = "lstidxsms";
        public const string MarkingTaskLastIndexMassPM = "lstidxmpm";
        public const string MarkingTaskLastIndexMassEM = "lstidxmem";
        public const string PrimaryKeyOfMarkingTask = "pkmkt";
        public const string MissionTableName = "tbMission";
        public const string MissionId = "misid";
        public const string MissionType = "mistype";
        /// <summary>
        /// The unsuffixed time, content and count columns form the base set. The SMS, PM and Email
        /// variants repeat the same trio with a suffix, so a new channel needs all three.
        /// </summary>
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
        /// These are column lengths. 255 is the most an Access Text field holds, so anything longer
        /// needs a Memo field.
        /// </summary>
        private const int LongChar = 255;
        private const int ShortChar = 64;
        private string _dbFileName;

        public string DbFileName
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public override void Open(string fileName)
        {

        }

        private void InitializeTable()
        {

        }

        private void RepairTableStruct(string tableName)
        {

        }

        private void RepairTableStruct_MarkingTask(string tableName)
        {

        }

        private static bool ExistsField(DataRowCollection dataRowCollection, string fieldName)
        {
            return true;
        }

        private void AddFields(string tableName, string fieldName, string fieldType)
        {

        }

        private void AddFields(string tableName, string fieldName, string fieldType, int len)
        {

        }

        private static ProcedureScriptBuilder GetTableBuilder(string tableName)
        {
            return null;
        }

        /// <summary>
        /// exits is an out parameter and is assigned false on entry. Callers read it only after the
        /// call returns.
        /// </summary>
        public void Insert(CompanyInfo info, out bool exits)
        {
            exits = false;
        }

        internal void InsertEmail(string email, CompanyInfo companyInfo)
        {

        }


        private static void SetDataRow(DataRow row, CompanyInfo info)
        {

        }

        /// <summary>
        /// This overload has no ignoreId argument, while the other lets the caller choose whether
        /// the id column is read.
        /// </summary>
        private CompanyInfo GetDataFromRow(DataRow row)
        {
            return null;
        }

        private CompanyInfo GetDataFromRow(DataRow row, bool ignoreId)
        {
            return null;
        }

        public CompanyInfoCollection GetListFromSqlCmd(string cmdLine)
        {
            return null;
        }

        public CompanyInfoCollection GetAllList()
        {
            return null;
        }

        /// <summary>
        /// Paging here is by page number and page size. GetList below takes a start index and a
        /// maximum count instead.
        /// </summary>
        public CompanyInfoCollection GetListFormPage(int page, int itemsOfEveryPage)
        {
            return null;
        }

        public CompanyInfoCollection GetList(int startIndex, int maxCount)
        {
            return null;
        }

        public int GetTotalCount()
        {
            return 0;
        }

        internal int GetCompleteNumFun()
        {
            return 0;
        }

        internal int GetLastTackId(int lastIndex)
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

        /// <summary>
        /// lastTempTableName is passed in with each call, so the caller tracks the previous filter
        /// table between calls.
        /// </summary>
        public string FilteTable_CreateNew(string where, string lastTempTableName)
        {
            return null;
        }

        public int FilteTable_GetTotalCount(string tableName)
        {
            return 0;
        }

        public CompanyInfoCollection FilteTable_GetListFormPage(string tableName, int page, int itemsOfEveryPage)
        {
            return null;
        }

        private string BuildFieldNameList(string tableName)
        {
            return null;
        }

        protected virtual void BuildMarkingTaskTable(string tableName)
        {

        }

        private static ProcedureScriptBuilder GetMarkingTaskTableBuilder(string tableName)
        {
            return null;
        }

        public void InsertMarkingTask(MarkingTask task)
        {

        }

        protected static void SetMarkingTaskDataRow(DataRow row, MarkingTask task)
        {

        }

        protected static MarkingTask GetMarkingTaskDataRow(DataRow row)
        {
            return null;
        }

        public void UpdateMarkingTask(MarkingTask mkTask)
        {

        }

        public MarkingTaskCollection GetMarkingTaskListFromSql(string cmdLine)
        {
            return null;
        }

        public MarkingTaskCollection GetAllMarkingTaskList()
        {
            return null;
        }

        public MarkingTask GetMarkingTaskBySqlCommand(string sqlCmd)
        {
            return null;
        }

        public MarkingTask GetMarkingTaskByTaskName(string name)
        {
            return null;
        }

        public int GetMarkingTaskDoneCount(string taskName)
        {
            return 0;
        }

        public void RemoveMarkingTask(MarkingTask task)
        {

        }

        /// <summary>
        /// srcTbName is passed alongside tbName, so the mission table is built with a source table
        /// as input.
        /// </summary>
        public void CreateMissionTable(string tbName, string srcTbName)
        {

        }

        private void ModifyMissionTableStruct(string tbName)
        {

        }

        /// <summary>
        /// There are SMS, PM and Email variants here matching the suffixed mission columns above.
        /// Each takes the table name to change.
        /// </summary>
        public void AddSMSDataStruct(string tbName)
        {

        }

        public void AddPMDataStruct(string tbName)
        {

        }

        public void AddEmailDataStruct(string tbName)
        {

        }

        public int GetTotalMissionCount(string taskTableName, string where)
        {
            return 0;
        }

        public CompanyInfoCollection GetMissionListFormPage(string taskTableName, string where, int page, int itemsOfEveryPage)
        {
            return null;
        }

        public CompanyInfoCollection GetMssionListFromSql(string cmdLine)
        {
            return null;
        }

        private CompanyInfo GetMissionDataFromRow(DataRow row)
        {
            return null;
        }

        private static MarkingRecord GetMarkingDataFromRow(DataRow row)
        {
            return null;
        }

        private static MarkingProcessCollection GetMakringProcess(string xml)
        {
            return null;
        }

        private static void SetMarkingDataFromRow(MarkingRecord rec, DataRow row)
        {

        }

        public void UpdateMarkingMissionData(CompanyInfo cpInfo, string tableName)
        {

        }

        public string FileName
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public void Open()
        {

        }

        public void WriteRange(CompanyInfoCollection infoList)
        {

        }

        /// <summary>
        /// This is static and takes file names, so no open instance is needed. Sources are given as
        /// an array and each one goes through MergeOneDbFile.
        /// </summary>
        public static void MergeDatabase(string targetDbFileName, string[] srcFileGroup)
        {

        }

        private void MergeOneDbFile(string srcFile)
        {

        }

        private string GetMergeFieldsList()
        {
            return null;
        }
    }
}
