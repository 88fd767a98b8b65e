using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
namespace AliBee.Notices
{
    /// <summary>
    /// Notice popup built on the DotNetBar Balloon window.
    /// </summary>
    public class FormQueryStateNotice : Balloon
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FormQueryStateNotice()
        {
        }
        /// <summary>
        /// Stays null unless designer code creates a container, so anything that disposes it has to
        /// check for null first.
        /// </summary>
        private IContainer components = null;
        private LabelX labelX2;
        private LabelX labelX1;
        private PictureBox pictureBox1;
    }
}
