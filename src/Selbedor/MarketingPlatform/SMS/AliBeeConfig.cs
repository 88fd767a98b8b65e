using X.CommLib.Configs;

namespace SelbeDor.MarketingPlatform.SMS
{
    /// <summary>
    /// The program's settings from the appSettings of its config file.
    /// </summary>
    public class AliBeeConfig
    {
        private static readonly AliBeeConfig _config = new AliBeeConfig();

        public static AliBeeConfig Config
        {
            get { return _config; }
        }

        /// <summary>
        /// 自动创建更新联系人: contacts are kept up to date by the program, so none are imported.
        /// </summary>
        public bool AutoUpdateData
        {
            get { return bool.Parse("AutoUpdateData".AppSetting() ?? "false"); }
        }

        /// <summary>
        /// The West263 SMS account.
        /// </summary>
        public string SMSSup263_User
        {
            get { return "SMSSup263_User".AppSetting(); }
        }

        public string SMSSup263_Password
        {
            get { return "SMSSup263_Password".AppSetting(); }
        }
    }
}
