/*
 * Thrown by the parsers when a page's markup or an address does not have the expected form.
 * Because it derives from NotSupportedException, handlers for that type also catch it; the
 * protected constructor restores it when it is deserialized.
 */
namespace X.CommLib.AliBaBa.Spiders
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// 不支持的页面结构异常
    /// </summary>
    [Serializable]
    public class NotSupportedPageFormatException : NotSupportedException
    {
        public NotSupportedPageFormatException() { }
        public NotSupportedPageFormatException(string message) : base(message) { }
        public NotSupportedPageFormatException(string message, Exception inner) : base(message, inner) { }
        protected NotSupportedPageFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
