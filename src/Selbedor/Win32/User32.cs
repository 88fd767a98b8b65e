/*
 * Platform-invoke declarations that register and unregister a system hot key for a window, matched
 * by id.
 */
using System;
using System.Runtime.InteropServices;

namespace SelbeDor.Win32
{
	public class User32
	{
		[DllImport("user32.dll", EntryPoint="RegisterHotKey")]
		public static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vlc);

		[DllImport("user32.dll", EntryPoint="UnregisterHotKey")]
		public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
	}
}
