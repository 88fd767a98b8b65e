using System.Configuration;

namespace AliBee.Update
{
    /// <summary>
    /// The user that the program's usage records are made for, from the program's settings.
    /// </summary>
    public static class VersionUpdateSetting
    {
        public static string UserAccount = ConfigurationManager.AppSettings["UserAccount"];

        public static string UserEmail = ConfigurationManager.AppSettings["UserEmail"];
    }
}
