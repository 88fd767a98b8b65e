using System.Windows.Forms;

namespace X.CommLib.Ctrl.Forms
{
    /// <summary>
    /// A window that hides when the user closes it, so it can be shown again as it was.
    /// </summary>
    public class AutoHiddenForm : Form
    {
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}

namespace X.CommLib.Ctrl.SqliteAide
{
}

namespace X.CommLib.Delegates
{
}
