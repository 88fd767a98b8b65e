using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace AliBee.Update
{
    /// <summary>
    /// Balloon pop-up that tells the user the licence has changed.
    /// </summary>
    public class LicenseChangeNoticeForm :Balloon
    {
        private System.ComponentModel.IContainer components;
        private LabelX labelX2;
        private LabelX labelX1;
        private PictureBox pictureBox1;

        public LicenseChangeNoticeForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, never on the finalizer
            // path.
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
        }
        #endregion
    }
}
