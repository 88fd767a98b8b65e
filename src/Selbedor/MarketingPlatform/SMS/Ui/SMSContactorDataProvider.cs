using System;
using System.Data;
using SelbeDor.MarketingPlatform.SMS.Data;

namespace SelbeDor.MarketingPlatform.SMS.Ui
{
    /// <summary>
    /// The contact store that UCContactorGroupView reads; the host sets DbAccess before the view's
    /// Initialize.
    /// </summary>
    public static class SMSContactorDataProvider
    {
        public static IDbAccess DbAccess { get; set; }

        internal static SMSContactorCollection Store { get; private set; }

        /// <summary>
        /// Opens the store on DbAccess, making its tables where they are missing.
        /// </summary>
        public static void InitTable()
        {
            Store = new SMSContactorCollection(DbAccess);
        }

        public static DataTable SelectAllData()
        {
            return DbAccess.ExecuteWithDataTable("select * from " + Store.StoreContactorTableName);
        }
    }

    /// <summary>
    /// The contact groups of the same store.
    /// </summary>
    public static class SMSContactorGroupDataProvider
    {
        public static void InitTable()
        {
            SMSContactorDataProvider.InitTable();
        }

        /// <summary>
        /// The stored group with the id, or null.
        /// </summary>
        public static SMSContactorGroup FindGroupByKey(string groupId)
        {
            return Array.Find(SMSContactorDataProvider.Store.GetAllGroup(), g => g.GroupId == groupId);
        }

        public static bool ExistGroupId(string groupId)
        {
            return FindGroupByKey(groupId) != null;
        }

        public static bool Update(SMSContactorGroup group)
        {
            SMSContactorDataProvider.Store.PutGroup(group);
            return true;
        }
    }

    public class SMSSendDataEventArgs : EventArgs
    {
        public SMSTask[] TaskList { get; private set; }

        public SMSSendDataEventArgs(SMSTask[] taskList)
        {
            TaskList = taskList;
        }
    }

    public class SMSSendContactEventArgs : EventArgs
    {
        public SMSContactor[] ContactorList { get; private set; }

        public SMSSendContactEventArgs(SMSContactor[] contactorList)
        {
            ContactorList = contactorList;
        }
    }

    public class SMSSendGroupUpdateEventArgs : EventArgs
    {
        public SMSContactorGroup Group { get; private set; }

        public SMSSendGroupUpdateEventArgs(SMSContactorGroup group)
        {
            Group = group;
        }
    }

    public class SMSSendGroupDeleteEventArgs : EventArgs
    {
        public SMSContactorGroup Group { get; private set; }

        public SMSSendGroupDeleteEventArgs(SMSContactorGroup group)
        {
            Group = group;
        }
    }

    /// <summary>
    /// A task list: user, mobile and content columns, sorted by the clicked column.
    /// </summary>
    public class SMSTaskListView : SelbeDor.UI.SortListView
    {
        public SMSTaskListView()
        {
            Columns.Add("用户", 120);
            Columns.Add("手机", 110);
            Columns.Add("内容", 300);
        }
    }
}
