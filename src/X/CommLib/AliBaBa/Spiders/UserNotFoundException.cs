/*
 * An Exception subclass with the usual four constructors: one with no arguments, one with a
 * message, one with a message and an inner exception, and a protected one used when it is
 * deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace X.CommLib.AliBaBa.Spiders
{
    /// <summary>
    /// 用户没有找到
    /// </summary>
    [Serializable]
    public class UserNotFoundException : Exception
    {
        public UserNotFoundException() { }
        public UserNotFoundException(string message) : base(message) { }
        public UserNotFoundException(string message, Exception inner) : base(message, inner) { }
        protected UserNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
