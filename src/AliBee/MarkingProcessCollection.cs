using System;
using System.Collections.Generic;

namespace AliBee
{
    /// <summary>
    /// 一次营销：时间和内容
    /// </summary>
    public class MarkingProcess : IComparable<MarkingProcess>
    {
        public DateTime Time { get; set; }

        public string Content { get; set; }

        public int CompareTo(MarkingProcess other)
        {
            // Ordered by Time alone, so Sort puts records in time order; other must not be null.
            return Time.CompareTo(other.Time);
        }
    }

    /// <summary>
    /// 一个渠道的营销记录，Sort 按时间排序
    /// </summary>
    public class MarkingProcessCollection : List<MarkingProcess>
    {
        public bool HasTime
        {
            // DateTime.MinValue marks a process with no time.
            get { return Exists(p => p.Time != DateTime.MinValue); }
        }

        public bool HasContent
        {
            get { return Exists(p => !string.IsNullOrEmpty(p.Content)); }
        }
    }
}
