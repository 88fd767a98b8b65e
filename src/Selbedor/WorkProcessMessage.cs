/*
 * Carries one message from a work process to its listeners through WorkProcessMessageEventHandle.
 * It holds text, a WorkProcessState, an optional exception and tag, and the local time at which it
 * was built. Every constructor stamps HappenTime with DateTime.Now.
 */
using System;
using SelbeDor.WorkFlow;

namespace SelbeDor
{
    /// <summary>
    /// 工作流程产生的信息
    /// </summary>
    public delegate void WorkProcessMessageEventHandle(WorkProcessMessage msg);

    public class WorkProcessMessage : EventArgs
    {
        /// <summary>
        /// The states of an information and of an error message.
        /// </summary>
        public const WorkProcessState INFO = WorkProcessState.Running;
        /// <summary>
        /// INFO and ERROR are aliases for Running and Failed, so a message's state doubles as its
        /// severity.
        /// </summary>
        public const WorkProcessState ERROR = WorkProcessState.Failed;

        private string _message;
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private WorkProcessState _state;
        public WorkProcessState State
        {
            get { return _state; }
            set { _state = value; }
        }

        private Exception _innerException;
        public Exception InnerException
        {
            get { return _innerException; }
            set { _innerException = value; }
        }

        private DateTime _happenTime;
        public DateTime HappenTime
        {
            get { return _happenTime; }
            set { _happenTime = value; }
        }

        private object _tag;
        public object Tag
        {
            get { return _tag; }
            set { _tag =  value; }
        }

        public WorkProcessMessage()
        {
            _happenTime = DateTime.Now;
        }
        /// <summary>
        /// Constructors without a state argument leave State at the enum's zero value.
        /// </summary>
        public WorkProcessMessage(string msg)
        {
            _happenTime = DateTime.Now;
            _message = msg;
        }
        public WorkProcessMessage(string msg, WorkProcessState state)
        {
            _happenTime = DateTime.Now;
            _message = msg;
            _state = state;
        }
        public WorkProcessMessage(string format, params object[] args)
        {
            _happenTime = DateTime.Now;
            // Braces in format that are not placeholders make string.Format throw FormatException.
            // A call with a single string argument binds to the (string) constructor instead of
            // this one.
            _message = string.Format(format, args);
        }
        public WorkProcessMessage(WorkProcessState state, string format, params object[] args)
        {
            _happenTime = DateTime.Now;
            _message = string.Format(format, args);
            _state = state;
        }
    }
}
