/*
 * Which phone book paths to use for dialing; All (3) is AllUser|CurrentUser, and Auto is zero.
 */
using System;
using System.ComponentModel;

namespace X.CommLib.Net.RasManagement
{
    /// <summary>
    /// 拨号电话簿类型
    /// </summary>
    [Flags]
    public enum RasDialBookType
    {
        [Description("自动")]
        Auto = 0,
        [Description("所有用户路径")]
        AllUser = 1,
        [Description("当前用户路径")]
        CurrentUser = 2,
        [Description("所有")]
        All = 3,
    }
}
