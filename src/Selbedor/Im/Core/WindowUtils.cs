using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using SelbeDor.Win32;

namespace SelbeDor.Core.Ctrl
{
    /// <summary>
    /// Finding, reading and working the windows of other programs, over the Win32 calls of
    /// SelbeDor.Win32.
    /// </summary>
    public static class WindowUtils
    {
        public static IntPtr FindWindow(string title)
        {
            return WinApi.FindWindow(null, title);
        }

        /// <summary>
        /// The child windows of the parent (the top-level windows for IntPtr.Zero), all levels down.
        /// </summary>
        public static List<IntPtr> GetSubWindows(IntPtr parent)
        {
            var result = new List<IntPtr>();
            for (IntPtr child = WinApi.FindWindowEx(parent, IntPtr.Zero, null, null); child != IntPtr.Zero; child = WinApi.FindWindowEx(parent, child, null, null))
            {
                result.Add(child);
                if (parent != IntPtr.Zero)
                    result.AddRange(GetSubWindows(child));
            }
            return result;
        }

        private static List<IntPtr> ProcessWindows(int pid)
        {
            var result = new List<IntPtr>();
            foreach (IntPtr top in GetSubWindows(IntPtr.Zero))
            {
                uint owner = 0;
                WinApi.GetWindowThreadProcessId(top, ref owner);
                if (owner == pid)
                    result.Add(top);
            }
            return result;
        }

        public static List<IntPtr> FindWindowsWithClass(int pid, string cls)
        {
            return ProcessWindows(pid).FindAll(h => GetClassName(h) == cls);
        }

        public static List<IntPtr> FindWindowsWithClassText(IntPtr parent, string cls, string text)
        {
            return GetSubWindows(parent).FindAll(h => GetClassName(h) == cls && GetClassText(h).Contains(text));
        }

        public static string GetClassText(IntPtr handle)
        {
            return handle == IntPtr.Zero ? string.Empty : WinApi.GetWindowText(handle);
        }

        public static string GetClassName(IntPtr handle)
        {
            var name = new StringBuilder(256);
            WinApi.GetClassName(handle, name, name.Capacity);
            return name.ToString();
        }

        public static IntPtr GetParent(IntPtr handle)
        {
            return WinApi.GetParent(handle);
        }

        /// <summary>
        /// Whether a window of that class and text lies under the handle, at most depth levels down.
        /// </summary>
        public static bool SeekSubWindowByClassText(IntPtr handle, string cls, string text, int depth)
        {
            if (depth < 0)
                return false;
            for (IntPtr child = WinApi.FindWindowEx(handle, IntPtr.Zero, null, null); child != IntPtr.Zero; child = WinApi.FindWindowEx(handle, child, null, null))
            {
                if (GetClassName(child) == cls && GetClassText(child).Contains(text))
                    return true;
                if (SeekSubWindowByClassText(child, cls, text, depth - 1))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The texts of another process's list view (SysListView32), item by item: the text is
        /// read through memory taken in that process.
        /// </summary>
        public static IList<string> GetListViewItemNames(IntPtr listView)
        {
            const uint access = 0x0008 | 0x0010 | 0x0020, commit = 0x1000, readWrite = 0x04, release = 0x8000;
            const int textSize = 512, itemSize = 88;
            var result = new List<string>();
            uint pid = 0;
            WinApi.GetWindowThreadProcessId(listView, ref pid);
            IntPtr process = WinApi.OpenProcess(access, false, pid);
            IntPtr remote = WinApi.VirtualAllocEx(process, IntPtr.Zero, textSize + itemSize, commit, readWrite);
            try
            {
                int count = WinApi.SendMessage(listView, WinMsg.LVM_GETITEMCOUNT, IntPtr.Zero, IntPtr.Zero);
                for (int i = 0; i < count; i++)
                {
                    // LVITEM: mask, iItem, iSubItem, state, stateMask, pszText, cchTextMax.
                    var item = new byte[itemSize];
                    BitConverter.GetBytes(i).CopyTo(item, 4);
                    BitConverter.GetBytes((long)remote + itemSize).CopyTo(item, IntPtr.Size == 8 ? 24 : 20);
                    BitConverter.GetBytes(textSize / 2).CopyTo(item, IntPtr.Size == 8 ? 32 : 24);
                    uint done;
                    WinApi.WriteProcessMemory(process, remote, item, itemSize, out done);
                    WinApi.SendMessage(listView, WinMsg.LVM_GETITEMTEXTW, (IntPtr)i, remote);
                    var text = new byte[textSize];
                    WinApi.ReadProcessMemory(process, remote + itemSize, text, textSize, out done);
                    result.Add(Encoding.Unicode.GetString(text).TrimEnd('\0').Split('\0')[0]);
                }
            }
            finally
            {
                WinApi.VirtualFreeEx(process, remote, 0, release);
                WinApi.CloseHandle(process);
            }
            return result;
        }

        public static void ClickWindow(IntPtr handle)
        {
            WinApi.SendMessage(handle, WinMsg.WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
            WinApi.SendMessage(handle, WinMsg.WM_LBUTTONUP, IntPtr.Zero, IntPtr.Zero);
        }

        public static void CloseWindow(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
                WinApi.PostMessage(handle, WinMsg.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }
    }

    public static class SystemUtils
    {
        public static Process GetWindowProcess(IntPtr handle)
        {
            uint pid = 0;
            WinApi.GetWindowThreadProcessId(handle, ref pid);
            try
            {
                return pid == 0 ? null : Process.GetProcessById((int)pid);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// The first window of the class: a top-level one of the process (any process for 0).
        /// </summary>
        public static IntPtr GetHandlesByPidAndClassName(int pid, string cls)
        {
            foreach (IntPtr top in WindowUtils.GetSubWindows(IntPtr.Zero))
            {
                uint owner = 0;
                WinApi.GetWindowThreadProcessId(top, ref owner);
                if ((pid == 0 || owner == pid) && WindowUtils.GetClassName(top) == cls)
                    return top;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// The first window of the class under the parent, at any depth.
        /// </summary>
        public static IntPtr GetHandlesByPidAndClassName(IntPtr parent, string cls)
        {
            return WindowUtils.GetSubWindows(parent).Find(h => WindowUtils.GetClassName(h) == cls);
        }

        public static Process[] GetProcessesByName(string name)
        {
            return Process.GetProcessesByName(name);
        }
    }
}

namespace SelbeDor.Base
{
    public static class RegistryUtils
    {
        /// <summary>
        /// A value under HKEY_LOCAL_MACHINE (the key's default for a null name); null where the key
        /// or value is missing. The 32-bit view is read first on a 64-bit system where asked.
        /// </summary>
        public static string GetLocalMachineValue(string valueName, string keyPath, bool tryWow6432)
        {
            foreach (RegistryView view in tryWow6432 ? new[] { RegistryView.Registry32, RegistryView.Default } : new[] { RegistryView.Default })
            {
                using (var root = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                using (var key = root.OpenSubKey(keyPath))
                {
                    var value = key == null ? null : key.GetValue(valueName) as string;
                    if (!string.IsNullOrEmpty(value))
                        return value;
                }
            }
            return null;
        }
    }
}
