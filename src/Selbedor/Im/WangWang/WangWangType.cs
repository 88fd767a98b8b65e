using System;

namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 旺旺登录状态
    /// </summary>
    public enum WangWangLoginState
    {
        /// <summary>
        /// None is 0, the default before any login result is set.
        /// </summary>
        None,
        Exception,
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 启动错误
        /// </summary>
        FailedToStartExe,
        /// <summary>
        /// 输入登入上失败
        /// </summary>
        FailedToInputLoginInfo,
        /// <summary>
        /// 核心失败
        /// </summary>
        FailedToCheckUser,
        /// <summary>
        /// 登陆过程超时
        /// </summary>
        LoginProccessOverTime,
        NotSuccess,
        NedAuthCode,
        LoginFailWait,
        WaitTimeOut,
        
    }

    /// <summary>
    /// 旺旺版本
    /// </summary>
    public delegate void WangWangLoginEventHandle(object sender, WangWangLoginEventArgs e);

    public class WangWangLoginEventArgs : EventArgs
    {
        public WangWangLoginEventArgs(string message, WangWangLoginState state)
        {
            Message = message;
            State = state;
        }

        public string Message { get; private set; }

        public WangWangLoginState State { get; private set; }
    }

    public enum WangWangVersion
    {
        /// <summary>
        /// None is 0, the value when no version is set.
        /// </summary>
        None,
        AliWangWang56,
        AliWangWang57,
        WangWang2009,
        WangWang2010,
    }

    /// <summary>
    /// 快版旺旺对话框类型
    /// </summary>
    public enum WangWangMessageDialogType
    {
        None,

        /// <summary>
        /// 设置发信帐号
        /// </summary>
        SetReceiver,
        /// <summary>
        /// 不合法用户
        /// </summary>
        Normal,
        /// <summary>
        /// 授权窗口
        /// </summary>
        Auth,
        /// <summary>
        /// These take their values from declaration order, so inserting members earlier shifts
        /// them.
        /// </summary>
        NoSuchUser,
        Refusal,
    }
}
