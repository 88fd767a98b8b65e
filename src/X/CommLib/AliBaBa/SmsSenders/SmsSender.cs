/*
 * Base for SMS senders. Send splits each requested message into pieces and rejects the request
 * when no piece comes out. It then checks the joined text against the sender's filter words and
 * sends each piece through the provider's SendMessage, summing the returned codes into the result.
 * Subclasses supply the provider name, the per-message split (usually through one of the two
 * static splitters here) and the single send; DetectFilterWords finds nothing by default. A filter
 * hit is thrown to the caller, while failures during sending are caught into the result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using X.CommLib.Miscellaneous;

namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// 短信发送器
    /// </summary>
    public abstract class SmsSender : ISmsSender
    {
        /// <summary>
        /// 短信服务提供商
        /// </summary>
        public abstract string Provider
        {

            get;
        }

        /// <summary>
        /// 发送一条短信
        /// </summary>
        /// <param name="smsSendParam">短信发送参数</param>
        /// <returns></returns>
        public SmsSendResult Send(SmsSendParam smsSendParam)
        {
            // Each input message is split on its own; a null Messages array gives an empty list.
            var messages = this.SplitMessages(smsSendParam);

            // Empty results come from a null or empty Messages array, or from messages that split
            // into nothing (the static splitters return no pieces for empty text).
            if (this.IsEmptnyMessages(messages))
            {
                //无法分离出需要发送的短信
                return new SmsSendResult()
                {
                    Error = new ArgumentException("smsSendParam.Message")
                };
            }
            // Overwrites the caller's messages with the pieces, so sending the same object twice
            // splits the pieces again.
            smsSendParam.Messages = messages;
            return this.SendSmsCore(smsSendParam);
        }

        /// <summary>
        /// 发送一条短信到一个号码，带签名
        /// </summary>
        public SmsSendResult Send(string mobile, string content, string sign)
        {
            // The text still goes through splitting, so a long text becomes several pieces.
            return this.Send(new SmsSendParam() { Phone = mobile, Messages = new[] { content }, Sign = sign });
        }

        /// <summary>
        /// 检查短信内容: it must not be empty nor hold a filtered word
        /// </summary>
        public string StringChecker(string content, out bool isSuccess)
        {
            // Filter words are looked up only for non-empty content.
            var word = string.IsNullOrEmpty(content) ? null : this.DetectFilterWords(content);
            isSuccess = !string.IsNullOrEmpty(content) && string.IsNullOrEmpty(word);
            if (isSuccess)
            {
                return "";
            }
            // Empty content gives 短信内容为空; content with a match names the word; clean content
            // returns an empty string and true.
            return string.IsNullOrEmpty(content) ? "短信内容为空" : "短信内容包含屏蔽词[" + word + "]";
        }

        /// <summary>
        /// 分离出来的信息是否是空字符
        /// </summary>
        /// <param name="messages"></param>
        /// <returns></returns>
        private bool IsEmptnyMessages(string[] messages)
        {
            if (messages == null
                || messages.Length == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 将SmsSender转换成友好的调试和输出状态
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows only the runtime type name, e.g. [SmsFenlelioSender].
            return string.Format("[{0}]", this.GetType().Name);
        }

        /// <summary>
        /// 将需要的短信拆分为指定长度的多条短信
        /// </summary>
        /// <param name="smsSendParam"></param>
        /// <returns></returns>
        private string[] SplitMessages(SmsSendParam smsSendParam)
        {
            var msgs = new List<string>();
            if (smsSendParam.Messages != null)
            {
                // Pieces keep input order: all pieces of the first message come before those of
                // the second.
                Array.ForEach(smsSendParam.Messages, msg => msgs.AddRange(this.SplitMessages(msg, smsSendParam)));
            }
            return msgs.ToArray();
        }

        /// <summary>
        /// 将消息进行分离
        /// </summary>
        /// <param name="message">需要分离的信息</param>
        /// <param name="smsSendParam">短信发送的参数</param>
        /// <returns>已经分离成指定长度的不带签名的信息</returns>
        protected abstract string[] SplitMessages(string message, SmsSendParam smsSendParam);

        /// <summary>
        /// 分离短息
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="bufLen"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        protected static string[] SplitMessages(string messages, int bufLen, string sign)
        {
            const string SPACE = "　";

            var msgs = new List<string>();
            // Appending a full-width space and trimming turns a null or blank sign into an empty
            // string and strips spaces around a real sign.
            sign = (sign + SPACE).Trim();
            // The room for text is bufLen minus the sign's byte length in the default encoding,
            // but the loop uses it as a character count. It must stay positive: zero never
            // advances i, and a negative value makes Substring throw.
            var splitLen
                = bufLen
                - Encoding.Default.GetBytes(sign).Length;
            for (int i = 0; i < messages.Length; )
            {
                //为带上签名
                var len = splitLen;
                // The last piece takes only what remains: 250 characters with splitLen 100 give
                // 100, 100 and 50.
                if (len + i > messages.Length)
                {
                    len = messages.Length - i;
                }
                var temp = messages.Substring(i, len);

                // Every piece carries the sign at its end.
                msgs.Add(temp + sign);
                i = i + splitLen;
            }
            return msgs.ToArray();
        }

        /// <summary>
        /// 将字符串根据指定长度和签名分离
        /// </summary>
        /// <param name="messages">需要分离的字符串</param>
        /// <param name="bufLen">指定的长度</param>
        /// <returns></returns>
        protected static string[] SplitMessages(string messages, int bufLen)
        {
            var msgs = new List<string>();
            // Same slicing without a sign. Empty text gives an empty array, and bufLen must be
            // positive for the loop to advance.
            for (int i = 0; i < messages.Length; )
            {
                var temp = messages.Substring(i
                    , Math.Min(bufLen, messages.Length - i));
                i = i + bufLen;
                msgs.Add(temp);
            }
            return msgs.ToArray();
        }

        #region 测试方法

        /// <summary>
        /// 测试短信的分离
        /// </summary>
        private static void TestSplitMessages()
        {
            // Prints, for each 30-character start, the prefixes from 30 down to 1 characters, so
            // every start yields 30 lines; nothing is asserted.
            string message = "尊敬的张先生/女士：您好！感谢贵公司对我们个体工商业劳务以及文件制作服务的信任，我们公司是3年专业提供创业指导和各种文件制作办理的，无论是您想尽快开通银行户口还是为了简化注册手续，或者是其他问题都可以解决，我们24小时接受免费咨询，电话或者QQ：4000000000(直通高层)期待与您合作　【示例财税】";

            var sms = new List<string>();

            int index1 = 0;
            while (index1 < message.Length)
            {
                for (int index2 = 30; index2 > 0; index2--)
                {
                    var buf = new StringBuilder();
                    for (int i = index1; i < message.Length && buf.Length < index2; i++)
                    {
                        buf.Append(message[i]);
                    }
                    sms.Add(buf.ToString());
                }
                index1 += 30;
            }

            foreach (var m in sms)
            {
                Debug.WriteLine("t[{0}]{1}", m.Length, m);
            }
        }

        #endregion

        /// <summary>
        /// 发送单条短信
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        protected abstract int SendMessage(string msg, string phone);

        /// <summary>
        /// 发送短信的核心操作
        /// </summary>
        /// <param name="smsSendParam"></param>
        /// <returns></returns>
        private SmsSendResult SendSmsCore(SmsSendParam smsSendParam)
        {
            // Runs outside the try block, so a filter hit reaches the caller as an
            // ArgumentException holding the word, and nothing is sent. The pieces are joined
            // without separators, so a word cut across two pieces is still found.
            this.VerifyFilterWords(String.Concat(smsSendParam.Messages));

            var result = new SmsSendResult();
            var messages = smsSendParam.Messages;
            string message = null;

            try
            {
                // Send has already rejected an empty list; this guards direct calls.
                if (messages.Length == 0) { return result; }
                for (int i = 0; i < messages.Length; i++)
                {
                    message = messages[i];
                    // Codes are summed. With 0 meaning accepted, the total stays 0 only when every
                    // piece returns 0, which is what IsSuccess tests.
                    result.Sent = result.Sent + this.SendMessage(message, smsSendParam.Phone);

                    // Set on every pass and holds all pieces, not only those already sent.
                    result.SentMessages = messages;
                }
            }
            catch (Exception error)
            {
                // A failure on any piece discards the earlier codes and the piece list; pieces
                // already sent are not recalled.
                result.Sent = 0;
                result.Error = error;
                result.SentMessages = null;
                result.Error = error;
            }
            return result;
        }

        /// <summary>
        /// 验证该短信是否可以通过
        /// </summary>
        /// <param name="message"></param>
        private void VerifyFilterWords(string message)
        {
            var temp = this.DetectFilterWords(message);
            if (!String.IsNullOrEmpty(temp))
            {
                throw new ArgumentException(temp);
            }
        }

        /// <summary>
        /// 侦测短信息是否含有需要屏蔽的词语
        /// </summary>
        /// <param name="message">需要侦测的短信息</param>
        /// <returns>返回不能通过的词语</returns>
        public virtual string DetectFilterWords(string message)
        {
            // By default no word is filtered, so VerifyFilterWords never throws.
            return null;
        }
    }
}
