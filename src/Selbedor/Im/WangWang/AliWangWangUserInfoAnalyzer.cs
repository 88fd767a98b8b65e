using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SelbeDor.Core.Ctrl;

namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// Reads a contact's profile from the client's contact-info dialog: the labels' texts, each
    /// "名称：值".
    /// </summary>
    public class AliWangWangUserInfoAnalyzer
    {
        public string UserId { get; set; }
        public string RequestName { get; private set; }
        public TimeSpan OverTimeSpan { get; private set; }
        public string Corporation { get; private set; }
        public int ActiveLevel { get; private set; }
        public int ActiveValue { get; private set; }
        public int ActiveUpgradeValue { get; private set; }

        /// <summary>
        /// Reads the texts of the dialog whose title names the user.
        /// </summary>
        public void Analyze()
        {
            // Takes the first window among GetSubWindows(IntPtr.Zero) whose GetClassText contains
            // UserId. Without a match, Parse gets no texts and every property keeps its earlier
            // value.
            IntPtr dialog = WindowUtils.GetSubWindows(IntPtr.Zero).Find(h => WindowUtils.GetClassText(h).Contains(UserId));
            var texts = new List<string>();
            if (dialog != IntPtr.Zero)
            {
                foreach (IntPtr label in WindowUtils.GetSubWindows(dialog))
                    texts.Add(WindowUtils.GetClassText(label));
            }
            Parse(texts);
        }

        /// <summary>
        /// 称呼、公司、活跃等级（N级）、活跃值、升级还需、在线时长（小时）.
        /// </summary>
        public void Parse(IEnumerable<string> texts)
        {
            foreach (string text in texts)
            {
                // The split is at the first full-width or ASCII colon, so a value may hold colons
                // of its own. Example: "在线时长：12小时" gives 12 hours.
                int colon = text.IndexOfAny(new[] { '：', ':' });
                if (colon < 0)
                    continue;
                string name = text.Substring(0, colon).Trim(), value = text.Substring(colon + 1).Trim();
                // Unknown names are ignored.
                switch (name)
                {
                    case "称呼": RequestName = value; break;
                    case "公司": Corporation = value; break;
                    case "活跃等级": ActiveLevel = Number(value); break;
                    case "活跃值": ActiveValue = Number(value); break;
                    case "升级还需": ActiveUpgradeValue = Number(value); break;
                    case "在线时长": OverTimeSpan = TimeSpan.FromHours(Number(value)); break;
                }
            }
        }

        /// <summary>
        /// Takes the first run of digits, e.g. "3级" gives 3 and "1,234" gives 1. No digits gives 0,
        /// and a run beyond int range throws.
        /// </summary>
        private static int Number(string text)
        {
            Match m = Regex.Match(text, @"\d+");
            return m.Success ? int.Parse(m.Value) : 0;
        }
    }
}
