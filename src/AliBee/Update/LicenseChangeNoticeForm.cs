/*
 * A DotNetBar balloon that shows a fixed notice that the marketing assistant's license has
 * changed. The notice is an icon box with a title label and a message label beside it.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace AliBee.Update
{
    public class LicenseChangeNoticeForm :Balloon
    {
        private System.ComponentModel.IContainer components;
        private LabelX labelX2;
        private LabelX labelX1;
        private PictureBox pictureBox1;

        /// <summary>
        /// All layout and text come from InitializeComponent.
        /// </summary>
        public LicenseChangeNoticeForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.pictureBox1 = new PictureBox();
            this.SuspendLayout();
            // pictureBox1
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(48, 8);
            this.labelX1.Size = new System.Drawing.Size(200, 20);
            this.labelX1.Text = "许可已变更";
            // labelX2
            this.labelX2.Location = new System.Drawing.Point(48, 32);
            this.labelX2.Size = new System.Drawing.Size(200, 40);
            this.labelX2.Text = "营销助手的许可已变更，新的许可已生效。";
            // LicenseChangeNoticeForm
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX2);
            this.Name = "LicenseChangeNoticeForm";
            this.Text = "许可已变更";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
