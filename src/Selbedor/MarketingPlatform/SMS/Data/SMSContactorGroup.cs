namespace SelbeDor.MarketingPlatform.SMS.Data
{
    using System;

    [Serializable]
    public class SMSContactorGroup
    {
        private string _groupId;
        private string _groupName;
        [PropertyField("组编号", IsPrimaryKey=true, MaxLength=0x40)]
        public string GroupId
        {
            set
            {
                this._groupId = value;
            }
            get
            {
                return this._groupId;
            }
        }

        [PropertyField("组名", MaxLength=0x40)]
        public string GroupName
        {
            set
            {
                this._groupName = value;
            }
            get
            {
                return this._groupName;
            }
        }

        public SMSContactorGroup()
        {
        }

        public SMSContactorGroup(string id, string name)
        {
            this._groupId = id;
            this._groupName = name;
        }

        /// <summary>
        /// Each call makes a new GUID id, so repeated default groups get distinct primary keys;
        /// they all share the same fixed name.
        /// </summary>
        public static SMSContactorGroup CreateDefaultGroup()
        {
            return new SMSContactorGroup(Guid.NewGuid().ToString(), "默认分类");
        }

        /// <summary>
        /// List and combo boxes show the group by this name; it is null when no name was set.
        /// </summary>
        public override string ToString()
        {
            return this._groupName;
        }
    }
}
