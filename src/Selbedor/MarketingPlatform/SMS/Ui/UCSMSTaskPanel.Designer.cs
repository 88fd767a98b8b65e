namespace SelbeDor.MarketingPlatform.SMS.Ui
{
    partial class UCSMSTaskPanel
    {
        private System.Windows.Forms.Label lbWait;
        private System.Windows.Forms.Label lbDone;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelDetail = new System.Windows.Forms.Panel();
            this.waitTaskListView = new SMSTaskListView();
            this.doneTaskListView = new SMSTaskListView();
            this.lbWait = new System.Windows.Forms.Label();
            this.lbDone = new System.Windows.Forms.Label();
            this.panelDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbWait
            // 
            this.lbWait.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbWait.Height = 20;
            this.lbWait.Text = "等待发送";
            // 
            // waitTaskListView
            // 
            this.waitTaskListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waitTaskListView.Name = "waitTaskListView";
            // 
            // lbDone
            // 
            this.lbDone.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbDone.Height = 20;
            this.lbDone.Text = "已完成";
            // 
            // doneTaskListView
            // 
            this.doneTaskListView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.doneTaskListView.Height = 150;
            this.doneTaskListView.Name = "doneTaskListView";
            this.doneTaskListView.Columns.Add("结果", 150);
            // 
            // panelDetail
            // 
            this.panelDetail.Controls.Add(this.waitTaskListView);
            this.panelDetail.Controls.Add(this.lbWait);
            this.panelDetail.Controls.Add(this.lbDone);
            this.panelDetail.Controls.Add(this.doneTaskListView);
            this.panelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetail.Name = "panelDetail";
            // 
            // UCSMSTaskPanel
            // 
            this.Controls.Add(this.panelDetail);
            this.Name = "UCSMSTaskPanel";
            this.Size = new System.Drawing.Size(500, 400);
            this.panelDetail.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
