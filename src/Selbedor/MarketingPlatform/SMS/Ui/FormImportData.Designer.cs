namespace SelbeDor.MarketingPlatform.SMS.Ui
{
    partial class FormImportData
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.tbImportFile = new System.Windows.Forms.TextBox();
            this.biSelectFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbGroup = new System.Windows.Forms.ComboBox();
            this.biBeginImport = new System.Windows.Forms.Button();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "导入文件：";
            // 
            // tbImportFile
            // 
            this.tbImportFile.Location = new System.Drawing.Point(88, 12);
            this.tbImportFile.Name = "tbImportFile";
            this.tbImportFile.ReadOnly = true;
            this.tbImportFile.Size = new System.Drawing.Size(260, 21);
            // 
            // biSelectFile
            // 
            this.biSelectFile.Location = new System.Drawing.Point(354, 10);
            this.biSelectFile.Name = "biSelectFile";
            this.biSelectFile.Size = new System.Drawing.Size(75, 23);
            this.biSelectFile.Text = "选择...";
            this.biSelectFile.Click += new System.EventHandler(this.biSelectFile_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "导入分组：";
            // 
            // cbbGroup
            // 
            this.cbbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGroup.Location = new System.Drawing.Point(88, 41);
            this.cbbGroup.Name = "cbbGroup";
            this.cbbGroup.Size = new System.Drawing.Size(260, 20);
            // 
            // biBeginImport
            // 
            this.biBeginImport.Location = new System.Drawing.Point(354, 39);
            this.biBeginImport.Name = "biBeginImport";
            this.biBeginImport.Size = new System.Drawing.Size(75, 23);
            this.biBeginImport.Text = "开始导入";
            this.biBeginImport.Click += new System.EventHandler(this.biBeginImport_Click);
            // 
            // tbMessage
            // 
            this.tbMessage.Location = new System.Drawing.Point(12, 70);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMessage.Size = new System.Drawing.Size(417, 150);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 228);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(34, 229);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(200, 16);
            this.linkLabel1.Text = "访问网站";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // FormImportData
            // 
            this.ClientSize = new System.Drawing.Size(441, 254);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.tbImportFile, this.biSelectFile, this.label2, this.cbbGroup, this.biBeginImport, this.tbMessage, this.pictureBox1, this.linkLabel1 });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormImportData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入联系人";
            this.Load += new System.EventHandler(this.FormImportData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
