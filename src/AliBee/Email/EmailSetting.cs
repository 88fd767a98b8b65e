namespace AlibeeEmail.EmailSender
{
    /// <summary>
    /// 邮件发送设置: one mail sender's settings, as EmailSettingCollection holds them.
    /// </summary>
    public class EmailSetting
    {
    }
}
