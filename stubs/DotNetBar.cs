// Stand-in for DevComponents DotNetBar, a commercial control library that no registry serves:
// only the two controls the program's notices derive from or hold, as plain Windows Forms ones.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A notice window: borderless, on top, out of the task bar, shown at the screen's lower right;
    /// a click closes it.
    /// </summary>
    public class Balloon : Form
    {
        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            base.OnLoad(e);
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            Close();
        }
    }

    public class LabelX : Label
    {
    }
}
