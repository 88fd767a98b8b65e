/*
 * Describes one SMS to send to a mobile number, kept as a row of the task table. Only properties
 * with a PropertyField attribute become columns, and the state is stored as text through
 * TaskStateText while code reads and writes it as the SMSTaskState enum through CurrentState.
 * SMSTaskName, ToMobiles and SMSContent are other names for the UserName, Mobile and Content
 * fields and add no columns.
 */
using System;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    [Serializable]
    public class SMSTask
    {
        private string _taskId;
        /// <summary>
        /// Written both by CurrentState and by parsing TaskStateText, so the two views always
        /// agree.
        /// </summary>
        private SMSTaskState _taskState;
        private string _userId;
        private string _userName;
        private string _mobile;
        private string _content;
        private DateTime _doneTime;
        private string _resultMessage;

        [PropertyField("任务编号", MaxLength = 64, IsPrimaryKey = true)]
        public string TaskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }

        [PropertyField("任务状态", MaxLength = 32)]
        public string TaskStateText
        {
            // Stored as the enum name, e.g. Failure, which is the text SMSTaskCollection's state
            // filter compares against.
            get { return _taskState.ToString(); }
            set
            {
                // A null or empty text leaves the state as it was; any other text must be
                // recognized by Enum.Parse, e.g. "Sending", or it throws ArgumentException.
                if (!string.IsNullOrEmpty(value))
                {
                    _taskState = (SMSTaskState)Enum.Parse(typeof(SMSTaskState), value);
                }
            }
        }

        public SMSTaskState CurrentState
        {
            get { return _taskState; }
            set { _taskState = value; }
        }

        [PropertyField("用户编号", MaxLength = 64)]
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [PropertyField("用户名", MaxLength = 64)]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        [PropertyField("目标号码", MaxLength = 64)]
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        [PropertyField("短信内容", MaxLength = 64)]
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// A DateTime left unset stays at DateTime.MinValue in a new task.
        /// </summary>
        [PropertyField("完成时间")]
        public DateTime DoneTime
        {
            get { return _doneTime; }
            set { _doneTime = value; }
        }

        [PropertyField("完成结果")]
        public string ResultMessage
        {
            get { return _resultMessage; }
            set { _resultMessage = value; }
        }

        public SMSTask()
        {
        }

        /// <summary>
        /// 任务名: the name of the user the task goes to.
        /// </summary>
        public string SMSTaskName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Uses the same field as Mobile; it has no attribute, so it is not a column of its own.
        /// </summary>
        public string ToMobiles
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        public string SMSContent
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// The states a task goes through while it is sent, as CurrentState holds them.
        /// </summary>
        public static class TaskState
        {
            public const SMSTaskState Wait = SMSTaskState.Waiting;
            public const SMSTaskState Sending = SMSTaskState.Sending;
            public const SMSTaskState Fail = SMSTaskState.Failure;
            public const SMSTaskState Complete = SMSTaskState.Success;
        }
    }
}
