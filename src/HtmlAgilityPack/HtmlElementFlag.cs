using System;

namespace HtmlAgilityPack
{
    [Flags]
    public enum HtmlElementFlag
    {
        /// <summary>
        /// the content of the element is text content,not parsed as HTML content
        /// </summary>
        CData = 0x0001,
        /// <summary>
        /// Values are single bits, so one element can carry several, e.g. Empty | Closed = 0x0006.
        /// </summary>
        Empty = 0x0002,
        Closed = 0x0004,
        /// <summary>
        /// this element can overlap with itself
        /// </summary>
        CanOverlap = 0x0008,
    }
}
