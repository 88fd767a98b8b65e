namespace AliBee.Properties {
    
    
    /// <summary>
    /// The program's settings, with their defaults; App.config may give other values.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance so that access from several threads is locked.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped, so it is read-only at runtime and has no setter; the default applies
        /// only when App.config gives no value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://usericp.west263.cn/sendsms.asmx")]
        public string AliBee_West263_sendSMS {
            get {
                return ((string)(this["AliBee_West263_sendSMS"]));
            }
        }
        
        /// <summary>
        /// The tenant server's user service; here it points at this machine.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8264/usersrv/UserService.asmx")]
        public string AliBee_Toucan_TenantSystem_UserService {
            get {
                return ((string)(this["AliBee_Toucan_TenantSystem_UserService"]));
            }
        }
        
        /// <summary>
        /// The page where SMS pieces are bought.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://usericp.west263.cn/")]
        public string SMSBuyPage {
            get {
                return ((string)(this["SMSBuyPage"]));
            }
        }
    }
}
