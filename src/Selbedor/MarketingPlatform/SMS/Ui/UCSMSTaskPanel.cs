/*
 * Shows SMS tasks in two list views, one for tasks waiting to be sent and one for finished tasks,
 * with each row keyed by its TaskId so a task can be moved from the first to the second.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SelbeDor.MarketingPlatform.SMS.Data;

namespace SelbeDor.MarketingPlatform.SMS.Ui
{
    public partial class UCSMSTaskPanel : UserControl
    {
        private IContainer components;
        private Panel panelDetail;
        private SMSTaskListView doneTaskListView;
        private SMSTaskListView waitTaskListView;

        public UCSMSTaskPanel()
        {
            this.InitializeComponent();
        }

        public void AddTaskRange(List<SMSTask> taskList)
        { 
            foreach(SMSTask t in taskList)
            {
                // Only tasks in the Waiting state are shown, and adding the same task twice adds
                // two rows.
                if (t.CurrentState==SMSTaskState.Waiting)
                {
                    waitTaskListView.Items.Add(ConvertTaskToWaitListView(t));
                }
            }
        }

        private static ListViewItem ConvertTaskToWaitListView(SMSTask task)
        {
            // The item text is the user id, then come mobile and content; the item's Name holds
            // TaskId, which MoveToDone removes by.
            ListViewItem lvi = new ListViewItem(task.UserId);
            lvi.Name = task.TaskId;
            lvi.SubItems.Add(task.Mobile);
            lvi.SubItems.Add(task.Content);
            return lvi;
        }

        /// <summary>
        /// Moves a task that has been sent, or failed, from the waiting list to the done list.
        /// </summary>
        public void MoveToDone(SMSTask task)
        {
            // Removes the waiting row whose Name is the TaskId; the done row is built anew from
            // the task, so it shows the task's current values plus the result message as a fourth
            // column.
            waitTaskListView.Items.RemoveByKey(task.TaskId);
            ListViewItem lvi = ConvertTaskToWaitListView(task);
            lvi.SubItems.Add(task.ResultMessage);
            doneTaskListView.Items.Add(lvi);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
