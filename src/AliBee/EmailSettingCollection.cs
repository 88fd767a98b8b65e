/*
 * A plain list of EmailSetting values that adds nothing to List.
 */
using AlibeeEmail.EmailSender;
using System.Collections.Generic;

namespace AliBee
{
    public class EmailSettingCollection : List<EmailSetting>
    {
        public EmailSettingCollection()
        {

        }

    }
}
