/*
 * Wraps a captcha dialog found by a client's ExistAuthWindow. Input writes a code into the
 * dialog's input box and clicks its send button, Sccuessed reports whether the dialog is hidden,
 * and Close closes it. Only the window handle given to CreateInstance is kept.
 */
using System;
using SelbeDor.Core.Ctrl;
using mshtml;

namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 包含对输入验证码对话框的相关操作封装
    /// </summary>
    public class WangWangInputAuthCodeDialog
    {
        public IntPtr DialogHandle
        {
            get
            {
                return this._dialogHandle;
            }
        }

        protected mshtml.IHTMLDocument2 doc;
        protected mshtml.IHTMLWindow2 win;

        private IntPtr _dialogHandle;


        /// <summary>
        /// 根据窗口句柄创建验证码对话框对象
        /// </summary>
        /// <returns></returns>
        public static WangWangInputAuthCodeDialog CreateInstance(IntPtr hd)
        {
            WangWangInputAuthCodeDialog dialog = new WangWangInputAuthCodeDialog();
            // The handle is set only here; objects made with the constructor alone keep a zero
            // handle.
            dialog._dialogHandle = hd;
            return dialog;
        }


        /// <summary>
        /// 写入验证码
        /// </summary>
        /// <param name="code"></param>
        public virtual void Input(string code)
        {
            // Both controls are looked up by class name on each call; WM_SETTEXT fills the box
            // before the send button is clicked.
            IntPtr input = SystemUtils.GetHandlesByPidAndClassName(this.DialogHandle, "_alw_verifyCodeInput");
            SelbeDor.Win32.WinApi.SendMessage(input, SelbeDor.Win32.WinMsg.WM_SETTEXT, IntPtr.Zero, code);
            WindowUtils.ClickWindow(SystemUtils.GetHandlesByPidAndClassName(this.DialogHandle, "btnsend_Label"));
        }

        /// <summary>
        /// 是否成功验证
        /// </summary>
        public virtual bool Sccuessed()
        {
            // The dialog goes away once the code is taken.
            return !SelbeDor.Win32.WinApi.IsWindowVisible(this.DialogHandle);
        }

        /// <summary>
        /// 关闭验证对话,仅关闭窗口,如未验证，验证框会重新出现.
        /// </summary>
        public virtual void Close()
        {
            WindowUtils.CloseWindow(this.DialogHandle);
        }
    }
}
