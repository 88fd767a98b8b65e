using System;
using System.Collections;
using SelbeDor.MarketingPlatform.SMS.Data;

namespace SelbeDor.MarketingPlatform.SMS
{
    /// <summary>
    /// 发送结果
    /// </summary>
    public class SMSResultEventArgs : EventArgs
    {
        public bool Result { get; private set; }

        public string Message { get; private set; }

        public SMSResultEventArgs(bool result, string message)
        {
            Result = result;
            Message = message;
        }
    }

    /// <summary>
    /// Where MissionCenter takes its waiting tasks from and writes their new states to.
    /// </summary>
    public interface CreateTaskCollectoinHandle : IEnumerable
    {
        void Put(SMSTask task);
    }
}
