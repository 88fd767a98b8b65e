/*
 * Wraps user32 calls that find child windows, tick buttons and close windows by handle. The
 * finders call FindWindowEx again and again, passing the handle found last as childAfter so each
 * call goes on after it, and stop at a zero handle. A null class or window name matches any. There
 * are two SendMessage imports that differ in the type of Msg, and C# picks one by the argument's
 * type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelbeDor.Win32
{
    public class WinApiEx
    {
        #region 常用窗口与控件类型
        /// <summary>
        /// Class names to pass as className to the finders below.
        /// </summary>
        public const string ClassOfDialog = "#32770";
        public const string ClassOfStatic = "Static";
        public const string ClassOfEdit = "Edit";
        public const string ClassOfButton = "Button";

        #region 按钮Button
        /// <summary>
        /// Message that sets a button's check state; SetButtonCheck sends it with wParam 1 to check
        /// and 0 to clear.
        /// </summary>
        public const int BM_SETCHECK = 0x00F1; //设置按钮是否被选定
        #endregion
        #endregion

        #region 窗口与控件查找 等
        // 查找同时匹配所指定窗口类和窗口名的窗口
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowName);

        /// <summary>
        ///  根据类名查找所有子窗口
        /// </summary>
        /// <param name="parentHandle">父窗口ID</param>
        /// <param name="className">类名</param>
        /// <returns>找到的窗口ID的集合</returns>
        public static List<IntPtr> FindWindowByClassName(IntPtr parentHandle, string className)
        {
            // Starting from zero makes the first call return the first matching child of
            // parentHandle; a zero parentHandle searches top-level windows instead.
            IntPtr childHanle = IntPtr.Zero;
            List<IntPtr> intRet = new List<IntPtr>();

            while (true)
            {
                childHanle = FindWindowEx(parentHandle, childHanle, className, null);
                // A zero result means no further match, which ends the walk; with no match at all
                // the list comes back empty.
                if (IntPtr.Zero == childHanle)
                {
                    break;
                }
                intRet.Add(childHanle);
            }

            return intRet;
        }

        /// <summary>
        /// 查找指定类型的第一个子窗口
        /// </summary>
        /// <param name="parentHandle">父窗口ID</param>
        /// <param name="className">窗口类名</param>
        /// <returns>窗口ID, 0为没找到</returns>
        public static IntPtr FindFirstWindowByClassName(IntPtr parentHandle, string className)
        {
            // Builds the whole list even though only its head is used; that head is the first
            // window FindWindowEx returned.
            List<IntPtr> lstRet = FindWindowByClassName(parentHandle, className);

            return (lstRet.Count > 0) ? lstRet[0] : IntPtr.Zero;
        }
        /// <summary>
        /// 根据名称查找窗口
        /// </summary>
        /// <param name="parentHandle">父窗口ID</param>
        /// <param name="windowName">窗口名称</param>
        /// <returns>找到的窗口ID的集合</returns>
        public static List<IntPtr> FindWindowByWindowName(IntPtr parentHandle, string windowName)
        {
            IntPtr childHanle = IntPtr.Zero;
            List<IntPtr> intRet = new List<IntPtr>();

            while (true)
            {

                // A null class name leaves only the window text to match, so every child titled
                // windowName is collected, whatever its class.
                childHanle = FindWindowEx(parentHandle, childHanle, null, windowName);
                if (IntPtr.Zero == childHanle)
                {
                    break;
                }
                intRet.Add(childHanle);
            }

            return intRet;
        }

        /// <summary>
        ///  根据类名和窗口名查找所有子窗口
        /// </summary>
        /// <param name="parentHandle">父窗口ID</param>
        /// <param name="className">类名</param>
        /// <param name="windowName">窗口名</param>
        /// <returns>找到的窗口ID的集合</returns>
        public static List<IntPtr> FindWindowByClassWindowName(IntPtr parentHandle, string className, string windowName)
        {
            IntPtr childHanle = IntPtr.Zero;
            List<IntPtr> intRet = new List<IntPtr>();

            while (true)
            {
                // Both filters apply together: a child is added only when its class and its text
                // both match.
                childHanle = FindWindowEx(parentHandle, childHanle, className, windowName);
                if (IntPtr.Zero == childHanle)
                {
                    break;
                }
                intRet.Add(childHanle);
            }

            return intRet;
        }

        /// <summary>
        /// 查找所有符合条件的子窗口
        /// </summary>
        /// <param name="parentHandle">父窗口ID</param>
        /// <param name="className">窗口类名</param>
        /// <returns>各个子窗口的ID的集合</returns>
        public static List<IntPtr> FindAllWindowByClassName(IntPtr parentHandle, string className)
        {
            List<IntPtr> lstRet = new List<IntPtr>();
            IntPtr hwndChild = IntPtr.Zero;
            while (true)
            {
                // 查找
                hwndChild = FindWindowEx(parentHandle, hwndChild, className, null);

                // Besides zero, this loop also stops on a handle equal to -1.
                if (hwndChild == new IntPtr(-1) || hwndChild == IntPtr.Zero)
                {
                    break;
                }
                lstRet.Add(hwndChild);
            }

            return lstRet;
        }
        #endregion

        #region button
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, Int32 wParam, Int32 lParam);

        public static void SetButtonCheck(IntPtr winHandle, bool check)
        {
            // BM_SETCHECK is an Int32 constant, so the IntPtr-returning import is called; its
            // return value is dropped.
            SendMessage(winHandle, BM_SETCHECK, (check) ? 1 : 0, 0);
        }
        #endregion

        #region 窗口判定
        /// <summary>
        /// Check if a window is existing
        /// </summary>
        /// <param name="parentHandle">parent window id.</param>
        /// <param name="className">window class name</param>
        /// <param name="windowName">window name</param>
        public static bool ExistWindow(IntPtr parentHandle, string className, string windowName)
        {
            // One FindWindowEx call: true as soon as any child (or top-level window when
            // parentHandle is zero) matches both names, a null name matching any.
            IntPtr childHanle = FindWindowEx(parentHandle, IntPtr.Zero, className, windowName);
            return IntPtr.Zero != childHanle;
        }
        #endregion

        #region 窗口操作
        /// <summary>
        /// Same user32 entry point as the import above; this overload takes Msg as uint and returns
        /// int, and CloseWindow reaches it by passing a uint.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        internal static extern int SendMessage(
         IntPtr hwnd,                   // handle to destination window 
         uint Msg,       // message

         int wParam,                    // first message parameter 
         int lParam                     // second message parameter  
         );

        /// <summary>
        /// Close a window
        /// </summary>
        /// <param name="windowHandle">The handle of the window to close.</param>
        public static void CloseWindow(IntPtr windowHandle)
        {
            const uint WM_CLOSE = 0x0010;
            // SendMessage waits until the target window has handled WM_CLOSE, so this call blocks
            // until then; the window may still decline to close.
            SendMessage(windowHandle, WM_CLOSE, 0, 0);
        }
        #endregion
    }
}
