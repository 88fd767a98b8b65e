/*
 * A balloon notice with a fixed "查询状态" title, an icon box and a message label. State reads and
 * writes that label's text directly, so setting it after the notice is shown changes what the
 * balloon displays.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;

namespace AliBee.Notices
{
    public class FormQueryStateNotice : Balloon
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.labelX1 = new LabelX { Text = "查询状态", Location = new System.Drawing.Point(48, 8), Size = new System.Drawing.Size(200, 20) };
            this.labelX2 = new LabelX { Location = new System.Drawing.Point(48, 32), Size = new System.Drawing.Size(200, 40) };
            this.pictureBox1 = new PictureBox { Location = new System.Drawing.Point(8, 8), Size = new System.Drawing.Size(32, 32) };
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.Controls.AddRange(new Control[] { this.pictureBox1, this.labelX1, this.labelX2 });
            this.Text = "查询状态";
        }

        public FormQueryStateNotice()
        {
            // This must run before State is used, because labelX2 stays null until
            // InitializeComponent creates it.
            InitializeComponent();
        }

        /// <summary>
        /// 查询状态: what the notice says of the query.
        /// </summary>
        public string State
        {
            get { return labelX2.Text; }
            set { labelX2.Text = value; }
        }

        private IContainer components = null;
        private LabelX labelX2;
        private LabelX labelX1;
        private PictureBox pictureBox1;
    }
}
