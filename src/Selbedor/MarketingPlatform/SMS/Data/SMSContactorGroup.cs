namespace SelbeDor.MarketingPlatform.SMS.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    [Serializable]
    public class SMSContactorGroup
    {
        private string _groupId;
        private string _groupName;
        private readonly List<SMSContactor> _contactors = new List<SMSContactor>();
        /// <summary>
        /// How many of the contacts ConvertToTreeNode placed under the group's node.
        /// </summary>
        private int _shownContactorCount;

        /// <summary>
        /// 默认分组: contacts imported without a group get its id. It is not stored, so the tree
        /// files its contacts under 未分组.
        /// </summary>
        public const string TheDefaultGroupId = "0";
        public const string TheDefaultGroupName = "默认分类";

        /// <summary>
        /// The group's id, the key by which contacts refer to it.
        /// </summary>
        public string UserId
        {
            get { return GroupId; }
        }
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

        public SMSContactorGroup(string name)
        {
            this._groupName = name;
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

        /// <summary>
        /// Groups with the same id are the same group.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SMSContactorGroup;
            return other != null && other.GroupId == GroupId;
        }

        public override int GetHashCode()
        {
            return GroupId == null ? 0 : GroupId.GetHashCode();
        }

        public void AddContactor(SMSContactor contactor)
        {
            _contactors.Add(contactor);
        }

        public List<SMSContactor> TotalContactor
        {
            get { return _contactors; }
        }

        public int GetContactorGroupCount()
        {
            return _contactors.Count;
        }

        /// <summary>
        /// The contacts that the group's node does not show as child nodes.
        /// </summary>
        public IEnumerable<SMSContactor> GetSelfContactors()
        {
            return _contactors.Skip(_shownContactorCount);
        }

        /// <summary>
        /// The group's node, without contacts: Tag holds the group.
        /// </summary>
        public TreeNode ToTreeNode()
        {
            TreeNode node = new TreeNode(GroupName);
            node.Name = GroupId;
            node.Tag = this;
            return node;
        }

        /// <summary>
        /// The group's node with a child node for each of its contacts (Tag holds the contact).
        /// </summary>
        public static TreeNode ConvertToTreeNode(SMSContactorGroup group)
        {
            TreeNode node = group.ToTreeNode();
            foreach (SMSContactor contactor in group._contactors)
            {
                TreeNode child = new TreeNode(contactor.UserName);
                child.Name = contactor.UserId;
                child.Tag = contactor;
                node.Nodes.Add(child);
            }
            group._shownContactorCount = group._contactors.Count;
            return node;
        }
    }
}
