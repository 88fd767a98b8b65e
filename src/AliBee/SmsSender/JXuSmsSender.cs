/*
 * Wraps an ISmsSender for one message at a time: SetSendData validates and stores the mobile
 * number, content and sign, SendSmsOpration sends them, and Success and GetResultMsg read the
 * stored result. Missing fields are reported in a MessageBox and leave the earlier stored values
 * in place.
 */
using System;
using X.CommLib.AliBaBa.SmsSenders;
using System.Windows.Forms;
using AliBee.Toucan.MarketingPlatformWest263;


namespace AliBee.SmsSender
{
    class JXuSmsSender : ISmsSenderFactory
    {
        string _mobileNum;
        string _content;
        string _sign;
        SmsSendResult _result;
        string _contentErrorMsg;
        ISmsSender _sender;

        public JXuSmsSender() { 
            // The default sender is the same type CheckContent uses.
            this.Sender = new JXuForReqSmsSender(null);
        }

        /// <summary>
        /// Sends through another gateway of the same API, e.g. the Fenlelio platform.
        /// </summary>
        public JXuSmsSender(ISmsSender sender)
        {
            this.Sender = sender;
        }

        /// <summary>
        /// With the sign of the program's settings (SmsSign).
        /// </summary>
        public bool SetSendData(string mobile, string cnt)
        {
            // The sign is read from the SmsSign app setting on each call.
            return SetSendData(mobile, cnt, X.CommLib.Configs.ConfigExtends.AppSetting("SmsSign"));
        }

        private string MobileNum
        {
            get
            {
                return _mobileNum;
            }
            set
            {
                _mobileNum = value;
            }
        }

        private string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        private string Sign
        {
            get
            {
                return _sign;
            }
            set
            {
                _sign = value;
            }
        }

        private SmsSendResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        private string ContentErrorMsg
        {
            get
            {
                return _contentErrorMsg;
            }
            set
            {
                _contentErrorMsg = value;
            }
        }

        private ISmsSender Sender { get { return _sender; } set { _sender = value; } }

        /// <summary>
        /// Checks run in order and stop at the first failure; a content-check failure shows no box
        /// and leaves its text in ContentErrorMsg. On success that text is reset to empty.
        /// </summary>
        public bool SetSendData(string mobile, string cnt, string sign)
        {
            if (string.IsNullOrWhiteSpace(mobile))
            {
                MessageBox.Show("手机号码为必填项！");
                return false;
            }
            if (string.IsNullOrWhiteSpace(cnt))
            {
                MessageBox.Show("短信内容为必填项！");
                return false;
            }
            if (!CheckContent(cnt))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(sign))
            {
                MessageBox.Show("签名内容为必填项！");
                return false;
            }
            this.MobileNum = mobile;
            this.Content = cnt;
            this.Sign = sign;
            this.ContentErrorMsg = "";
            return true;

        }

        public void SendSmsOpration()
        {
            // Replaces any earlier result; before the first send Result is null and Success
            // returns false.
            this.Result = this.Sender.Send(this.MobileNum, this.Content, this.Sign);
        }

        public bool CheckContent(string content)
        {
            bool isSuccess;
            // The check always uses a fresh JXuForReqSmsSender, whichever sender does the sending.
            ISmsSender checker = new JXuForReqSmsSender(null);
            this.ContentErrorMsg = checker.StringChecker(content, out isSuccess);
            return isSuccess;
        }

        public bool Success()
        {
            if (this.Result != null && this.Result.IsSuccess)
                return true;
            else
                return false;
        }

        public string GetResultMsg()
        {
            if (this.Success())
            {
                return "短信发送成功！\r\n" + this.Result.Message;
            }
            else
            {
                // With no result yet, only the prefix is returned.
                return "短信发送未成功！\r\n" + (this.Result != null ? this.Result.Message : "");
            }
        }

        /// <summary>
        /// Returns the checker's text only until a successful SetSendData clears it.
        /// </summary>
        public string ContentErrorMessage()
        {
            return this._contentErrorMsg;
        }

        public int SentCount()
        {
            // Call only after SetSendData succeeded, since Content is null before. Counts
            // 67-character parts rounded up: 67 characters give 1, 68 give 2, 135 give 3.
            return (int)Math.Ceiling(this.Content.Length / 67f);
        }
    }
}
