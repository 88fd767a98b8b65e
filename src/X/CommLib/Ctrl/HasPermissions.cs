using AliBee.Update;

namespace X.CommLib.Ctrl
{
    /// <summary>
    /// The program's licence, as the site automations check it.
    /// </summary>
    public static class HasPermissions
    {
        /// <summary>
        /// The program's licence holds (activated and not expired).
        /// </summary>
        public static bool Authenticated()
        {
            return AccessContain.TryVersion;
        }

        /// <summary>
        /// What the licence activates, as its number.
        /// </summary>
        public static int Security()
        {
            return (int)AccessContain.License.ActivateType;
        }
    }
}
