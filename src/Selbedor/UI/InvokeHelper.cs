using System.Windows.Forms;

namespace SelbeDor.UI
{
    public static class InvokeHelper
    {
        /// <summary>
        /// Runs the action on the control's thread once the caller's work allows: at once there,
        /// queued from another thread; not at all once the control is gone.
        /// </summary>
        public static void AfterInvokeExecution(MethodInvoker action, Control control)
        {
            if (control.IsDisposed)
                return;
            if (control.InvokeRequired)
                control.BeginInvoke(action);
            else
                action();
        }
    }
}
