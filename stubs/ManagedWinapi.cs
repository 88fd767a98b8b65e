// Stands in for the ManagedWinapi library, which no registry serves: SystemWindow with the members
// that IeCloser and IeWebControl call, handing on to the program's own user32 helpers
// (SelbeDor.Core.Ctrl), which need Windows. ProductPosterLite imports ManagedWinapi without calling it.
using System;
using System.Diagnostics;
using System.Linq;
using SelbeDor.Core.Ctrl;

namespace ManagedWinapi
{
}

namespace ManagedWinapi.Windows
{
    public class SystemWindow
    {
        public SystemWindow(IntPtr hWnd)
        {
            HWnd = hWnd;
        }

        public IntPtr HWnd { get; private set; }

        public string Title { get { return WindowUtils.GetClassText(HWnd); } }

        public string ClassName { get { return WindowUtils.GetClassName(HWnd); } }

        public Process Process { get { return SystemUtils.GetWindowProcess(HWnd); } }

        public SystemWindow[] AllChildWindows
        {
            get { return WindowUtils.GetSubWindows(HWnd).Select(h => new SystemWindow(h)).ToArray(); }
        }

        public static SystemWindow[] AllToplevelWindows
        {
            get { return WindowUtils.GetSubWindows(IntPtr.Zero).Where(h => WindowUtils.GetParent(h) == IntPtr.Zero).Select(h => new SystemWindow(h)).ToArray(); }
        }
    }
}
