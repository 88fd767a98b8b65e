/*
 * Platform-invoke declarations for the kernel32 global atom functions and the global memory lock
 * and unlock functions. The GlobalAddAtom string is marshalled with the default ANSI setting.
 */
using System;
using System.Runtime.InteropServices;

namespace SelbeDor.Win32
{
	public class Kernel32
	{
		[DllImport("kernel32.dll", EntryPoint="GlobalAddAtom")]
		public static extern int GlobalAddAtom(string Name);

		[DllImport("kernel32.dll", EntryPoint="GlobalDeleteAtom")]
		public static extern int GlobalDeleteAtom(int atom);

		[DllImport("kernel32.dll", EntryPoint="GlobalLock")]
		public static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll", EntryPoint="GlobalUnlock")]
		public static extern bool GlobalUnlock(IntPtr hMem);
	}
}
