/*
 * Sends SMS through one provider's web service. The base class splits and checks the text, then
 * calls SendMessage for each piece; SendMessage posts the account, password, phone and text, and
 * turns the reply into an integer code. SplitMessages works out the piece width from the
 * signature's byte length. A static word list is read once from two text files before the type is
 * first used. It backs DetectFilterWords, which the base class consults before any piece is sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using X.Unitils;

namespace X.CommLib.AliBaBa.SmsSenders
{
    /// <summary>
    /// 微娜多短信平台接口
    /// </summary>
    public class SmsFenlelioSender : SmsSender
    {
        static SmsFenlelioSender()
        {
            // Runs once per application domain, so later edits to the word files are not seen by
            // code already running.
            FilterWords = LoadFilterWords();
        }

        private readonly string _name;
        private readonly string _pass;

        /// <summary>
        /// 初始化微娜多短信平台接口
        /// </summary>
        /// <param name="name">帐号</param>
        /// <param name="pass">密码</param>
        public SmsFenlelioSender(string name, string pass)
        {
            _name = name;
            _pass = pass;
        }

        /// <summary>
        /// 短信服务提供商
        /// </summary>
        public override string Provider
        {
            get { return "微娜多"; }
        }

        /// <summary>
        /// 发送单条短信
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        protected override int SendMessage(string msg, string phone)
        {
            // A new service client is created for each piece; nothing is shared between calls.
            var client = new Prirolio.fenlelioSMS.user.SmsService();

            var result = client.SendOne(
                _name, _pass
                , /*要发送的手机号*/ phone 
                , /*要发送的短信内容*/ msg);

            // The reply is text of the form error:code,time:..., and only the code is kept.
            return ParseResult(result);
        }

        /// <summary>
        /// 分离微娜多的消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="smsSendParam"></param>
        /// <returns></returns>
        protected override string[] SplitMessages(string message, SmsSendParam smsSendParam)
        {
            // Appending a full-width space and trimming turns a null Sign into an empty string,
            // because Trim also removes U+3000; a blank sign therefore costs no bytes.
            var sign = (smsSendParam.Sign + "　").Trim();
            // The budget is (67 - 1) * 3 = 198 bytes minus the sign's bytes in the default
            // encoding. The helper's own sign, a lone full-width space, trims to empty, so nothing
            // more is subtracted or appended. The helper uses the budget as a character count:
            // with an 8-byte sign the budget is 190, and a 400-character text becomes pieces of
            // 190, 190 and 20.
            return SplitMessages(message, (67 - 1) * 3 - Encoding.Default.GetBytes(sign).Length, "　");
        }

        /// <summary>
        /// 解析发送短信的结果
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private static int ParseResult(string result)
        {
            //返回值格式：error:错误代码,time:yyyy-MM-dd hh24:mi:ss（定时发送时间）
            var value = result.Split(',');
            // For error:0,time: the first comma part is error:0, and the part after its colon is
            // 0, so the code is 0.
            var reslt = value[0].Split(':');
            // A reply without a colon or with a non-number throws here; SendSmsCore in the base
            // class catches it into the result's Error.
            return int.Parse(reslt[1]);
        }

        #region 测试方法

        /// <summary>
        /// 测试过滤词
        /// </summary>
        private static void TestFilterWords()
        {
            
            const string message = "【微娜多】测试";
            var fenlelio = new SmsFenlelioSender("YOUR_ACCOUNT", "YOUR_PASSWORD");
            // A non-null result names the matched word.
            var filterWord = fenlelio.DetectFilterWords(message);
            if(null != filterWord){
                throw new ArgumentException("短信息中包含[" + filterWord + "]无法发送，请重试！");
            }
        }
        #endregion

        /// <summary>
        /// 加载过滤词集合
        /// </summary>
        /// <returns></returns>
        private static string[] LoadFilterWords()
        {
            var filterFile = System.IO.Path.Combine("Datas", "短信平台敏感词.txt");
            var result = new List<string>();
            // Any failure, such as a missing file, is swallowed. If the first file fails, the
            // second is never read and the list stays empty.
            try
            {
                result.AddRange(IOTools.ReadAllLines(filterFile));
                result.AddRange(IOTools.ReadAllLines("Failure_Words.txt"));
            }
            catch (Exception)
            {
            }
            return result.ToArray();
            
        }

        /// <summary>
        /// 侦测短信息是否含有需要屏蔽的词语
        /// </summary>
        /// <param name="message">需要侦测的短信息</param>
        /// <returns>过滤词</returns>
        public override string DetectFilterWords(string message)
        {
            // Checks against the one static list, so every instance filters alike.
            return SmsFenlelioSender.FilterWords.DetectFilterWords(message);
        }
        static readonly string[] FilterWords;

        /// <summary>
        /// 测试结果分析
        /// </summary>
        private static void TestParseResult()
        {
            var result = @"error:0,time:";
            Debug.WriteLine(result);
            // Prints 0 for the sample reply.
            Debug.WriteLine(" error = " + ParseResult(result));
        }
    }
}
