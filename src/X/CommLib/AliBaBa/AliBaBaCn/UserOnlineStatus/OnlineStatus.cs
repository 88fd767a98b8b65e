/*
 * User online statuses as single-bit flags that can be OR-ed, e.g. Online|MobileOnLine is 12; None
 * is zero.
 */
using System;
using System.ComponentModel;

namespace X.CommLib.AliBaBa.AliBaBaCn.UserOnlineStatus
{
    /// <summary>
    /// 用户在线状态
    /// </summary>
    [Flags]
    public enum OnlineStatus
    {
        [Description("未定义")]
        None = 0,
        [Description("未知")]
        Unknow = 1,
        [Description("用户不在线")]
        Offline = 2,
        [Description("用户在线")]
        Online = 4,
        [Description("手机在线")]
        MobileOnLine = 8,
        [Description("无此用户")]
        Notuser = 16,
    }
}
