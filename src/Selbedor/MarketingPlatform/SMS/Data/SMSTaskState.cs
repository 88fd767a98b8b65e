/*
 * SMS task states, serializable, covering ready, waiting, sending, success, failure and retry.
 */
using System;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    [Serializable]
    public enum SMSTaskState
    {
        None,
        Ready,
        Success,
        Failure,
        Retry,
        Waiting,
        Sending,
    }
}
