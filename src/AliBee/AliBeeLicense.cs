using System;

namespace AliBee
{
    /// <summary>
    /// What a licence lets the program do.
    /// </summary>
    [Flags]
    public enum AliBeeActivateType
    {
        None = 0,
        TryVersion = 1,
        TryWangwangTalk = 2,
        TryPMMarketing = 4,
        ActivedWebImWangWangOnly = 8,
    }

    /// <summary>
    /// The program's licence, as AccessContain keeps it on disk: what it activates and until when.
    /// A new licence activates nothing.
    /// </summary>
    [Serializable]
    public class AliBeeLicense
    {
        public AliBeeActivateType ActivateType { get; set; }

        public DateTime ExpireTime { get; set; }
    }
}
