using System;

namespace AliBee.Update
{
    /// <summary>
    /// What the whole program shares of its licence.
    /// </summary>
    public class GlobalContain
    {
        public static readonly GlobalContain SharedData = new GlobalContain();

        /// <summary>
        /// Whether the licence in use activates the type with days still left; count is the whole
        /// days left (0 when none).
        /// </summary>
        public bool CheckActivateCount(AliBeeActivateType type, out int count)
        {
            AliBeeLicense lic = AccessContain.License;
            count = Math.Max(0, (int)Math.Ceiling((lic.ExpireTime - DateTime.Now).TotalDays));
            return (lic.ActivateType & type) == type && count > 0;
        }

        /// <summary>
        /// Whether the licence in use activates the type and has not expired.
        /// </summary>
        public bool CheckExpireTime(AliBeeActivateType type)
        {
            AliBeeLicense lic = AccessContain.License;
            return (lic.ActivateType & type) == type && lic.ExpireTime > DateTime.Now;
        }
    }
}
