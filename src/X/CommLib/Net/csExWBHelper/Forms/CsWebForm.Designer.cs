namespace X.CommLib.Net.csExWBHelper.Forms
{
    partial class CsWebForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip navigationToolStrip;
        private System.Windows.Forms.ToolStripTextBox navigationToolTextBox;
        private System.Windows.Forms.ToolStripButton navigationToolButton;
        private csExWB.cEXWB webBrowserControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.navigationToolStrip = new System.Windows.Forms.ToolStrip();
            this.navigationToolTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.navigationToolButton = new System.Windows.Forms.ToolStripButton();
            this.webBrowserControl = new csExWB.cEXWB();
            this.navigationToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webBrowserControl)).BeginInit();
            this.SuspendLayout();
            //
            // navigationToolStrip
            //
            this.navigationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.navigationToolTextBox,
            this.navigationToolButton});
            this.navigationToolStrip.Location = new System.Drawing.Point(0, 0);
            this.navigationToolStrip.Name = "navigationToolStrip";
            this.navigationToolStrip.Size = new System.Drawing.Size(1024, 25);
            //
            // navigationToolTextBox
            //
            this.navigationToolTextBox.Name = "navigationToolTextBox";
            this.navigationToolTextBox.Size = new System.Drawing.Size(600, 25);
            //
            // navigationToolButton
            //
            this.navigationToolButton.Name = "navigationToolButton";
            this.navigationToolButton.Text = "转到";
            this.navigationToolButton.Click += new System.EventHandler(this.navigationToolButton_Click);
            //
            // webBrowserControl
            //
            this.webBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserControl.Name = "webBrowserControl";
            //
            // CsWebForm
            //
            this.ClientSize = new System.Drawing.Size(1024, 708);
            this.Controls.Add(this.webBrowserControl);
            this.Controls.Add(this.navigationToolStrip);
            this.Name = "CsWebForm";
            this.Text = "浏览器";
            this.Load += new System.EventHandler(this.CsWebForm_Load);
            this.navigationToolStrip.ResumeLayout(false);
            this.navigationToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webBrowserControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
