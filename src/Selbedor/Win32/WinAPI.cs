using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SelbeDor.Win32
{
    /// <summary>
    /// Thin declarations over user32 and kernel32. No import sets CharSet, so string and
    /// StringBuilder arguments are marshalled as ANSI and the ANSI entry points are the ones
    /// called.
    /// </summary>
    public class WinApi
    {
        /// <summary>
        /// Matches the Win32 SYSTEMTIME layout: eight 16-bit fields in exactly this order.
        /// Reordering, adding or widening a field corrupts what the native call reads. Because it
        /// is a class, it is passed by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class SystemTime
        {
            [MarshalAs(UnmanagedType.U2)]
            public short Year;
            [MarshalAs(UnmanagedType.U2)]
            public short Month;
            [MarshalAs(UnmanagedType.U2)]
            public short DayOfWeek;
            [MarshalAs(UnmanagedType.U2)]
            public short Day;
            [MarshalAs(UnmanagedType.U2)]
            public short Hour;
            [MarshalAs(UnmanagedType.U2)]
            public short Minute;
            [MarshalAs(UnmanagedType.U2)]
            public short Second;
            [MarshalAs(UnmanagedType.U2)]
            public short Milliseconds;
        }

        #region windowdef

        // uFlags for SetWindowPos 
        public const uint SWP_NOSIZE = 0x0001; //Retains the current size (ignores cx and cy). 
        public const uint SWP_NOMOVE = 0x0002;//Retains the current position (ignores X and Y). 
        public const uint SWP_NOZORDER = 0x0004; //Retains the current Z order (ignores hWndInsertAfter)
        public const uint SWP_NOREDRAW = 0x0008; //Does not redraw changes. If this flag is set, no repainting of any kind occurs. This applies to the client area, the nonclient area (including the title bar and scroll bars), and any part of the parent window uncovered as a result of the window being moved. When this flag is set, the application must explicitly invalidate or redraw any parts of the window and parent window that need redrawing. 
        public const uint SWP_NOACTIVATE = 0x0010; //Does not activate the window. If this flag is not set, the window is activated and moved to the top of either the topmost or non-topmost group (depending on the setting of the hWndInsertAfter parameter). 
        public const uint SWP_FRAMECHANGED = 0x0020; /* The frame changed: send WM_NCCALCSIZE */
        public const uint SWP_SHOWWINDOW = 0x0040; // Displays the window. 
        public const uint SWP_HIDEWINDOW = 0x0080; // Hides the window. 
        public const uint SWP_NOCOPYBITS = 0x0100; // Discards the entire contents of the client area. If this flag is not specified, the valid contents of the client area are saved and copied back into the client area after the window is sized or positioned. 
        public const uint SWP_NOOWNERZORDER = 0x0200; // Does not change the owner window's position in the Z order. 
        public const uint SWP_NOSENDCHANGING = 0x0400; // Prevents the window from receiving the WM_WINDOWPOSCHANGING message. 
        /// <summary>
        /// Special hWndInsertAfter values, not real window handles. -1 and -2 move a window into or
        /// out of the topmost band; 0 and 1 place it at the top or bottom of the Z order.
        /// </summary>
        public static readonly nint HWND_TOPMOST = new System.IntPtr(-1);
        public static readonly nint HWND_NOTOPMOST = new System.IntPtr(-2);
        public static readonly nint HWND_TOP = new System.IntPtr(0);
        public static readonly nint HWND_BOTTOM = new System.IntPtr(1);
        #endregion

        /// <summary>
        /// The fields are taken as UTC, not local time. The call returns false if the process lacks
        /// the privilege to change the clock.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool SetSystemTime([In, Out]SystemTime st);

        /// <summary>
        /// Either argument may be null to match any value. Returns zero when no top-level window
        /// matches.
        /// </summary>
        [DllImport("User32.Dll")]
        public static extern nint FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern nint FindWindowEx(nint hwndParent, nint hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// nMaxCount includes the terminating null, so the buffer's capacity must be at least
        /// nMaxCount. For example, a capacity of 256 yields at most 255 characters.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowText(nint hwnd, StringBuilder buf, int nMaxCount);

        [DllImport("User32.Dll")]
        public static extern void GetClassName(nint hwnd, StringBuilder s, int nMaxCount);

        [DllImport("User32.Dll")]
        public static extern nint GetParent(nint hwnd);

        /// <summary>
        /// Returns the thread id and writes the owning process id into the ref argument.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(nint hWnd, ref uint lpdwProcessId);

        /// <summary>
        /// Flags are combined with OR. SWP_NOSIZE | SWP_NOMOVE gives 0x0003, which changes only the
        /// Z order.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(nint hWnd, nint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Blocks until the target window has handled the message. Use the string overload when the
        /// message only reads text, and the StringBuilder overload when it writes text back.
        /// </summary>
        [DllImport("User32.Dll")]
        public static extern int SendMessage(nint hWnd, int Msg, nint wParam, string lParam);

        [DllImport("User32.Dll")]
        public static extern int SendMessage(nint hWnd, int Msg, nint wParam, StringBuilder lParam);

        [DllImport("User32.Dll")]
        public static extern int SendMessage(nint hWnd, int Msg, int wParam, nint lParam);

        [DllImport("User32.Dll")]
        public static extern int SendMessage(nint hWnd, int Msg, nint wParam, nint lParam);

        /// <summary>
        /// Queues the message and returns at once, so lParam must not point at memory that can be
        /// freed before the target reads it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool PostMessage(nint hWnd, int Msg, nint wparam, nint lparam);

        /// <summary>
        /// Each press (dwFlags 0) needs a matching release sent with KEYEVENTF_KEYUP, or the key
        /// stays down system-wide.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, int dwExtraInfo);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(nint hWnd);

        // Reading another process's memory, as reading its list views needs.
        [DllImport("kernel32.dll")]
        public static extern nint OpenProcess(uint dwDesiredAccess, bool bInheritHandle, uint dwProcessId);

        [DllImport("kernel32.dll")]
        public static extern nint VirtualAllocEx(nint hProcess, nint lpAddress, uint dwSize, uint flAllocationType, uint flProtect);

        [DllImport("kernel32.dll")]
        public static extern bool VirtualFreeEx(nint hProcess, nint lpAddress, uint dwSize, uint dwFreeType);

        [DllImport("kernel32.dll")]
        public static extern bool WriteProcessMemory(nint hProcess, nint lpBaseAddress, byte[] lpBuffer, uint nSize, out uint lpNumberOfBytesWritten);

        [DllImport("kernel32.dll")]
        public static extern bool ReadProcessMemory(nint hProcess, nint lpBaseAddress, byte[] lpBuffer, uint nSize, out uint lpNumberOfBytesRead);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(nint hObject);

        public static bool SetSysTime(DateTime newdatetime)
        {
            // The system clock keeps UTC.
            DateTime utc = newdatetime.ToUniversalTime();
            return SetSystemTime(new SystemTime
            {
                Year = (short)utc.Year, Month = (short)utc.Month, DayOfWeek = (short)utc.DayOfWeek, Day = (short)utc.Day,
                Hour = (short)utc.Hour, Minute = (short)utc.Minute, Second = (short)utc.Second, Milliseconds = (short)utc.Millisecond,
            });
        }
        public static string EncodeBase64(string code) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(code)); }
        public static string DecodeBase64(string code) { return Encoding.UTF8.GetString(Convert.FromBase64String(code)); }
        public static string GetWindowText(nint hwnd)
        {
            var text = new StringBuilder(512);
            GetWindowText(hwnd, text, text.Capacity);
            return text.ToString();
        }
        public static int SendMessage(nint hWnd, WinMsg Msg, nint wParam, string lParam) { return SendMessage(hWnd, (int)Msg, wParam, lParam); }
        public static int SendMessage(nint hWnd, WinMsg Msg, nint wParam, nint lParam) { return SendMessage(hWnd, (int)Msg, wParam, lParam); }
        public static bool PostMessage(nint hWnd, WinMsg Msg, nint wParam, nint lParam) { return PostMessage(hWnd, (int)Msg, wParam, lParam); }
    }

    /// <summary>
    /// Window messages, as user32 numbers them.
    /// </summary>
    public enum WinMsg
    {
        WM_SETTEXT = 0x000C,
        WM_GETTEXT = 0x000D,
        WM_CLOSE = 0x0010,
        WM_KEYDOWN = 0x0100,
        WM_KEYUP = 0x0101,
        WM_CHAR = 0x0102,
        WM_COMMAND = 0x0111,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        BM_CLICK = 0x00F5,
        LVM_GETITEMCOUNT = 0x1004,
        LVM_GETITEMTEXTW = 0x1073,
    }
}
