using X.CommLib.Configs;

namespace AliBee.Update
{
    /// <summary>
    /// The user that the program's usage records are made for, from the program's settings.
    /// </summary>
    public static class VersionUpdateSetting
    {
        public static string UserAccount = "UserAccount".AppSetting();

        public static string UserEmail = "UserEmail".AppSetting();
    }
}
