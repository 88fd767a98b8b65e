using System;
using System.Collections.Specialized;
using X.CommLib.Configs;
using System.Net;
using System.Text;

namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// JXu 短信网关: each SMS is posted (UTF-8 form) to the gateway, which answers "code,message"
    /// (0 for taken).
    /// </summary>
    public class JXuForReqSmsSender : SmsSender
    {
        private readonly NetworkCredential _account;

        /// <summary>
        /// A null account takes the one of the program's settings (JXuAccount, JXuPassword).
        /// </summary>
        public JXuForReqSmsSender(NetworkCredential account)
        {
            _account = account ?? new NetworkCredential("JXuAccount".AppSetting(), "JXuPassword".AppSetting());
        }

        public override string Provider
        {
            get { return "JXu"; }
        }

        /// <summary>
        /// The gateway's address, from the program's settings.
        /// </summary>
        public static string GatewayUrl
        {
            get { return "JXuSmsUrl".AppSetting() ?? "http://sms.jxu.example/api/send"; }
        }

        /// <summary>
        /// The whole content with its sign is one message; the gateway bills it by 67 characters.
        /// </summary>
        protected override string[] SplitMessages(string message, SmsSendParam smsSendParam)
        {
            return message.Length == 0 ? new string[0] : new[] { message + smsSendParam.Sign };
        }

        protected override int SendMessage(string msg, string phone)
        {
            using (var client = new WebClient())
            {
                var form = new NameValueCollection
                {
                    { "account", _account.UserName },
                    { "password", _account.Password },
                    { "mobile", phone },
                    { "content", msg },
                };
                return ParseResult(Encoding.UTF8.GetString(client.UploadValues(GatewayUrl, form)));
            }
        }

        /// <summary>
        /// "0,..." is taken; any other code is refused with the gateway's message.
        /// </summary>
        internal static int ParseResult(string result)
        {
            var parts = result.Split(new[] { ',' }, 2);
            int code = int.Parse(parts[0].Trim());
            if (code != 0)
            {
                throw new InvalidOperationException((parts.Length > 1 ? parts[1] : "") + "(" + code + ")");
            }
            return code;
        }
    }
}
