/*
 * Shows SMS contact groups in a WinForms tree, where group nodes carry an SMSContactorGroup in Tag
 * and contact nodes an SMSContactor. Initialize creates the tables, loads all contacts and sorts
 * them into their stored groups, putting leftovers under 未分组, then adds one node per group.
 * AddGroup and the AddContactor overloads add more nodes later, finding group nodes by id through
 * GetBindNodeById. A right-click selects the node and shows the context menu. The menu handlers
 * collect that node's contacts or group and raise AddingNewSMSTasks, RemovingSMSContactors or
 * AfterRemoveGroup for the host to act on. Renaming a group calls
 * SMSContactorGroupDataProvider.Update before AfterEditGroup fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using SelbeDor.MarketingPlatform.SMS.Data;

namespace SelbeDor.MarketingPlatform.SMS.Ui
{
    public class UCContactorGroupView : UserControl
    {
        #region VarsAndConstants
        /// <summary>
        /// Index into imageList1 for group nodes; it is also the tree's default image, so nodes
        /// that set none show it.
        /// </summary>
        private const int GroupImageIndex = 0;
        /// <summary>
        /// Index for contact nodes, applied by ConvertContactorToNode.
        /// </summary>
        private const int UserImageIndex = 1;
        /// <summary>
        /// 树的根级节点
        /// </summary>
        private readonly SMSContactorGroup RootGroup = new SMSContactorGroup();

        #endregion VarsAndConstants

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView groupTreeView;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Not attached as the tree's ContextMenuStrip; groupTreeView_NodeMouseClick shows it by
        /// hand after selecting the clicked node.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miCreateTask;
        private System.Windows.Forms.ToolStripMenuItem miRemoveContactor;
        private System.Windows.Forms.ToolStripMenuItem miRemoveGroup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miEditGroup;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupTreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCreateTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miEditGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miRemoveContactor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupTreeView
            // 
            this.groupTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupTreeView.ImageIndex = GroupImageIndex;
            this.groupTreeView.ImageList = this.imageList1;
            this.groupTreeView.Location = new System.Drawing.Point(0, 0);
            this.groupTreeView.Name = "groupTreeView";
            this.groupTreeView.SelectedImageIndex = GroupImageIndex;
            this.groupTreeView.Size = new System.Drawing.Size(200, 300);
            this.groupTreeView.TabIndex = 0;
            this.groupTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.groupTreeView_AfterLabelEdit);
            this.groupTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.groupTreeView_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateTask,
            this.toolStripSeparator1,
            this.miEditGroup,
            this.miRemoveGroup,
            this.toolStripSeparator2,
            this.miRemoveContactor});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 104);
            // 
            // miCreateTask
            // 
            this.miCreateTask.Name = "miCreateTask";
            this.miCreateTask.Size = new System.Drawing.Size(152, 22);
            this.miCreateTask.Text = "创建短信任务";
            this.miCreateTask.Click += new System.EventHandler(this.miCreateTask_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // miEditGroup
            // 
            this.miEditGroup.Name = "miEditGroup";
            this.miEditGroup.Size = new System.Drawing.Size(152, 22);
            this.miEditGroup.Text = "编辑组";
            this.miEditGroup.Click += new System.EventHandler(this.miEditGroup_Click);
            // 
            // miRemoveGroup
            // 
            this.miRemoveGroup.Name = "miRemoveGroup";
            this.miRemoveGroup.Size = new System.Drawing.Size(152, 22);
            this.miRemoveGroup.Text = "删除组";
            this.miRemoveGroup.Click += new System.EventHandler(this.miRemoveGroup_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // miRemoveContactor
            // 
            this.miRemoveContactor.Name = "miRemoveContactor";
            this.miRemoveContactor.Size = new System.Drawing.Size(152, 22);
            this.miRemoveContactor.Text = "移除联系人";
            this.miRemoveContactor.Click += new System.EventHandler(this.miRemoveContactor_Click);
            // 
            // UCContactorGroupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupTreeView);
            this.Name = "UCContactorGroupView";
            this.Size = new System.Drawing.Size(200, 300);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Designer

        #region Methods

        public UCContactorGroupView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化此组件，将组件和消息窗口相绑定，读取联系人组列表、检查并创建必须的数据等等。
        /// </summary>
        public void Initialize()
        {
            //: Load contactor groups.
            var showList = new List<SMSContactorGroup>();
            var chkGroup_Unassigned = new SMSContactorGroup("未分组");
            SMSContactorDataProvider.InitTable();
            SMSContactorGroupDataProvider.InitTable();

            //: 1,sele all contactor---
            DataTable dtContactor = SMSContactorDataProvider.SelectAllData();
            List<SMSContactor> contactorList = new List<SMSContactor>();
            if (dtContactor != null)
            {
                foreach (DataRow row in dtContactor.Rows)
                {
                    SMSContactor item = new SMSContactor();
                    item.UserId = DbAccess.GetDataRowStringValue(row, "UserId");
                    item.UserName = DbAccess.GetDataRowStringValue(row, "UserName");
                    item.NickName = DbAccess.GetDataRowStringValue(row, "NickName");
                    item.Sexual = DbAccess.GetDataRowStringValue(row, "Sexual");
                    item.Mobile = DbAccess.GetDataRowStringValue(row, "Mobile");
                    item.GroupId = DbAccess.GetDataRowStringValue(row, "GroupId");
                    contactorList.Add(item);
                }
            }
            var assignedGroupList = new List<SMSContactorGroup>();
            //: 2,插入联系人到相应的组
            foreach (var contactor in contactorList)
            {
                //: 如果分配组属性没有设定，插入到"未分组"
                //: 否则找出其所在组插入，如果找不到，那么插入到"未分组"里
                if (string.IsNullOrEmpty(contactor.GroupId))
                {
                    chkGroup_Unassigned.AddContactor(contactor);
                    continue;
                }
                // Example: contact A has no GroupId, B and D have GroupId g1, and C has GroupId
                // g9, which is not stored. A and C end under 未分组, B and D end under g1, and
                // showList becomes [未分组, g1].
                var owerGroup = SMSContactorGroupDataProvider.FindGroupByKey(contactor.GroupId);
                //: 找不到组，插入"未分组"
                if (owerGroup == null)
                {
                    chkGroup_Unassigned.AddContactor(contactor);
                    continue;
                }
                //: 再次检查已经分配的组列表里有没有此组对象
                var sameGroupIndex = assignedGroupList.IndexOf(owerGroup);
                //: 如果有，那么那个相同的组对象
                //: 如果没有，那么把此组对象插入到已经分配的组列表里
                if (sameGroupIndex != -1)
                    owerGroup = assignedGroupList[sameGroupIndex];
                else
                    assignedGroupList.Add(owerGroup);
                // IndexOf compares with SMSContactorGroup's Equals. Contacts of one group
                // therefore share a single group object and node only when two FindGroupByKey
                // results for the same key compare equal.
                owerGroup.AddContactor(contactor);
            }
            //: 添加-需要生成树节点的组
            //- add unassigned group first .
            showList.Add(chkGroup_Unassigned);
            // then , the assigned group.
            showList.AddRange(assignedGroupList);
            //: 3,s组列表-->转换为节点列表、联系人列表->添加到树根节点
            // 根据不同的组，添加到不同的节点里
            List<TreeNode> nList = showList.ConvertAll(new Converter<SMSContactorGroup, TreeNode>(SMSContactorGroup.ConvertToTreeNode));
            // Nodes are appended, so calling Initialize again without ClearAll adds every group a
            // second time. 未分组 always comes first and is added even when empty.
            groupTreeView.Nodes.AddRange(nList.ToArray());
        }



        public void AddGroup(SMSContactorGroup group)
        {
            // One node for the group with a node for each of its contacts, as Initialize builds
            // the stored groups.
            groupTreeView.Nodes.Add(SMSContactorGroup.ConvertToTreeNode(group));
        }
        /// <summary>
        /// 添加联系人，添加至树顶级根节点的直接子节点-联系人节点
        /// </summary>
        /// <param name="contactor"></param>
        public void AddContactor(SMSContactor contactor)
        {
            // Passes null, which the two-argument AddContactor replaces with a new 未指定 group.
            this.AddContactor(contactor, null);
        }
        /// <summary>
        /// 添加一定范围的联系人
        /// </summary>
        /// <param name="contactorList"></param>
        public void AddContactorRange(SMSContactor[] contactorList)
        {
            this.AddContactorRange(new List<SMSContactor>(contactorList), null);
        }
        /// <summary>
        /// 添加一定范围的联系人到指定组
        /// </summary>
        /// <param name="contactorList">联系人列表</param>
        /// <param name="group">指定添加到的组</param>
        public void AddContactorRange(SMSContactor[] contactorList, SMSContactorGroup group)
        {
            this.AddContactorRange(new List<SMSContactor>(contactorList), group);
        }
        /// <summary>
        /// 添加一定范围的联系人到指定组
        /// </summary>
        /// <param name="contactorList">联系人列表</param>
        /// <param name="group">指定添加到的组</param>
        public void AddContactorRange(List<SMSContactor> contactorList, SMSContactorGroup group)
        {
            foreach (SMSContactor cnt in contactorList)
            {
                this.AddContactor(cnt, group);
            }
        }
        /// <summary>
        /// 添加联系人到指定组，如果父节点为空添加到树顶级父节点的直接子节点
        /// </summary>
        /// <param name="contactor"></param>
        /// <param name="parentGroup"></param>
        protected void AddContactor(SMSContactor contactor, SMSContactorGroup parentGroup)
        {
            // The contact goes to the first match in this order: an existing group node with the
            // same GroupId; otherwise a new group node for a group SMSContactorGroupDataProvider
            // knows; otherwise the top level and RootGroup when GroupId is "0". Any other group
            // throws.
            if (parentGroup == null) parentGroup = new SMSContactorGroup("未指定");
            TreeNode cntNode = ConvertContactorToNode(contactor);
            var myGroupNode = this.GetBindNodeById(parentGroup.GroupId);
            // 如果在此树中没有找到对应的数据组，那么应该添加到指定的Group里面
            if (myGroupNode == null)
            {
                // The contact joins the group object before the checks below, so a group that then
                // throws already holds it.
                parentGroup.AddContactor(contactor);
                // 判断父级组数据是否在根目录存在
                if (SMSContactorGroupDataProvider.ExistGroupId(parentGroup.GroupId))
                {
                    TreeNode groupNode = parentGroup.ToTreeNode();
                    groupNode.Nodes.Add(cntNode);
                    groupTreeView.Nodes.Add(groupNode);
                    return;
                }
                // 如果此组是 "未分类" 组，那么添加到根组中
                if (parentGroup.GroupId == "0")
                {
                    RootGroup.AddContactor(contactor);
                    groupTreeView.Nodes.Add(cntNode);
                    return;
                }
                throw new Exception("意外错误，header是一个错误的联系人。位置33457");
            }
            myGroupNode.Nodes.Add(cntNode);
        }
        /// <summary>
        /// 转化联系人数据为节点
        /// </summary>
        /// <param name="contactor"></param>
        /// <returns></returns>
        private static TreeNode ConvertContactorToNode(SMSContactor contactor)
        {
            TreeNode node = new TreeNode(contactor.UserName);
            // Name is the contact's UserId, which works as a key for TreeNodeCollection.Find.
            node.Name = contactor.UserId;
            node.Tag = contactor;
            node.ImageIndex = node.SelectedImageIndex = UserImageIndex;
            // A new node's NodeFont is null, so the italic font is built from Control.DefaultFont.
            node.NodeFont = new Font(node.NodeFont ?? Control.DefaultFont, FontStyle.Italic);
            node.ForeColor = Color.Blue;
            return node;
        }
        #endregion Methods

        #region >> Editing Functions <<
        public void BeginEditGroup()
        {
            if (groupTreeView.SelectedNode == null) return;
            if (!IsGroupNode(groupTreeView.SelectedNode)) return;
            BeginEditGroupNode(groupTreeView.SelectedNode);
        }
        public void BeginEditGroup(SMSContactorGroup group)
        {
            var node = GetBindNodeById(group.GroupId);
            if (node == null) return;
            BeginEditGroupNode(node);
        }
        protected void BeginEditGroupNode(TreeNode node)
        {
            if (node == null) return;
            if (!IsGroupNode(node)) return;
            groupTreeView.SelectedNode = node;
            // LabelEdit is switched on only for this edit because TreeNode.BeginEdit throws while
            // it is off; groupTreeView_AfterLabelEdit switches it off again.
            groupTreeView.LabelEdit = true;
            if (node.IsEditing == false) node.BeginEdit();
        }
        /// <summary>
        /// 编辑界面改变后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            groupTreeView.LabelEdit = false; //编辑完成关闭显示
            // Label is null when the text was left unchanged, so nothing is saved in that case.
            if (e.CancelEdit || e.Label == null) return;

            e.Node.Name = e.Label;
            var targetGroup = e.Node.Tag as SMSContactorGroup;
            // The node name and the group's name change before Update runs. If Update returns
            // false they stay changed, and AfterEditGroup receives null.
            targetGroup.GroupName = e.Label;

            this.OnAfterEditGroup(SMSContactorGroupDataProvider.Update(targetGroup) ? targetGroup : null);

        }
        /// <summary>
        /// 查找树中绑定了指定组编号的组节点，找不到返回null
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private TreeNode GetBindNodeById(string id)
        {
            // Breadth-first over all levels, so the shallowest matching node wins. Contact nodes
            // are passed over because their Tag is not a group, and a null id matches a group
            // whose GroupId is null.
            Queue<TreeNode> nodeQueue = new Queue<TreeNode>();
            foreach (TreeNode root in groupTreeView.Nodes)
            {
                nodeQueue.Enqueue(root);
            }
            while (nodeQueue.Count > 0)
            {
                TreeNode node = nodeQueue.Dequeue();
                SMSContactorGroup group = node.Tag as SMSContactorGroup;
                if (group != null && group.GroupId == id) return node;
                foreach (TreeNode child in node.Nodes)
                {
                    nodeQueue.Enqueue(child);
                }
            }
            return null;
        }
        /// <summary>
        /// 清除树中的所有节点
        /// </summary>
        public void ClearAll()
        {
            // Clears only the tree; RootGroup keeps any contacts already added to it.
            this.groupTreeView.Nodes.Clear();
        }
        /// <summary>
        /// 所有组节点全部展开
        /// </summary>
        public void ExpandGroup()
        {
            groupTreeView.ExpandAll();
        }
        /// <summary>
        /// 选中的组节点全部展开
        /// </summary>
        /// <param name="group"></param>
        public void ExpandGroup(SMSContactorGroup group)
        {
            var targetNode = this.GetBindNodeById(group.GroupId);
            // ExpandAll opens the node and every node beneath it; an unknown group does nothing.
            if (targetNode != null) targetNode.ExpandAll();
        }

        private void groupTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting on any button makes the menu handlers, which all read SelectedNode, act on
            // the clicked node.
            groupTreeView.SelectedNode = e.Node;

            //如果节点被选中时应用右键菜单则弹出右键菜单
            if (e.Button != MouseButtons.Right) return;

            // 根据鼠标点的位置。弹出一个菜单，菜单里面有可供用户选择的项目
            if (IsGroupNode(e.Node))
            {
                contextMenuStrip1.Show(Cursor.Position);
            }
            else
            {
                contextMenuStrip1.Show(Cursor.Position);
            }
        }
        /// <summary>
        /// 创建信息- 对选中的联系人组创建短信发送联系人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void miCreateTask_Click(object sender, EventArgs e)
        {
            // get contactor in this group
            SMSContactor[] contactorList = GetBindContactorFromGroupNode(groupTreeView.SelectedNode);
            // Only direct contact children of the selected node are collected, so a selected
            // contact node yields no tasks; a null selection throws.
            List<SMSTask> taskList = new List<SMSTask>();
            foreach (SMSContactor cnt in contactorList)
            {
                SMSTask task = new SMSTask();
                // Each task is named after the contact, addressed to its Mobile and set to Wait,
                // the state MissionCenter's loop sends. SMSContent is not set here.
                task.SMSTaskName = cnt.UserName;
                task.ToMobiles = cnt.Mobile;
                task.CurrentState = SMSTask.TaskState.Wait;
                taskList.Add(task);
            }
            // The tasks only go to AddingNewSMSTasks subscribers; this control does not store
            // them.
            this.OnAddingNewSMSTasks(taskList.ToArray());
        }

        public void miRemoveContactor_Click(object sender, EventArgs e)
        {
            SMSContactor[] contactorList = GetBindContactorFromGroupNode(groupTreeView.SelectedNode);
            // The contacts stay in the tree; RemovingSMSContactors subscribers decide what to
            // remove.
            this.OnRemovingSMSContactors(contactorList);
        }

        /// <summary>
        /// A contact put directly at the root has no group to edit.
        /// </summary>
        public void miEditGroup_Click(object sender, EventArgs e)
        {
            // 检查一下，节点的层次是0或1
            TreeNode node = groupTreeView.SelectedNode;
            // 选中的节点是联系人分组节点,或是联系人节点
            if (IsGroupNode(node))
                BeginEditGroupNode(node);
            else
                BeginEditGroupNode(node.Parent);
        }

        public void miRemoveGroup_Click(object sender, EventArgs e)
        {
            TreeNode node = groupTreeView.SelectedNode;
            // A contact node's Tag is not a group, so the event then carries null; the node itself
            // stays in the tree.
            SMSContactorGroup group = node.Tag as SMSContactorGroup;
            this.OnAfterRemoveGroup(group);
        }

        

        /// <summary>
        /// 获取节点下“已绑定联系人”的数据
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static SMSContactor[] GetBindContactorFromGroupNode(TreeNode node)
        {
            List<SMSContactor> rlt = new List<SMSContactor>();
            // 获取节点下所有的节点


            var nodeQuery = from TreeNode n in node.Nodes where IsGroupNode(n) == false select n;
            // Only direct children are scanned and group children are skipped, so contacts inside
            // a subgroup are not included.
            foreach (TreeNode cnt in nodeQuery)
            {
                // 查找联系人节点
                rlt.Add(ConvertTreeNodeToContactor(cnt));
            }
            // 选中的根组时，要为未分类组和直接放到根组的节点添加任务
            if (node.Level == 0 && IsGroupNode(node))
            {
                // For a top-level group, the group's GetSelfContactors result is appended after
                // the child nodes' contacts.
                SMSContactorGroup group = node.Tag as SMSContactorGroup;
                rlt.AddRange(group.GetSelfContactors());
            }

            return rlt.ToArray(); ;
        }

        /// <summary>
        /// Convert Treenode To ContactorObj.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static SMSContactor ConvertTreeNodeToContactor(TreeNode node)
        {
            // Throws when a node treated as a contact carries anything else in Tag, such as an
            // empty nested group, which IsGroupNode classes as a contact node.
            if (node.Tag is SMSContactor == false)
                throw new Exception("意外错误-树中的联系人节点不是一个联系人--位置443");
            return node.Tag as SMSContactor;
        }
        #endregion

        #region 类函数
        /// <summary>
        /// 返回一个节点是否是一个组节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static bool IsGroupNode(TreeNode node)
        {
            // A top-level node is a group unless it holds a contact put directly at the root. Below
            // that, a node is a group only if its first child is not a contact, so an empty nested
            // group counts as a contact node.
            if (node.Level == 0) return node.Tag is SMSContactorGroup;
            if (node.Nodes.Count != 0 && node.Nodes[0].Tag is SMSContactor == false) return true;
            return false;
        }
        #endregion

        #region Event Handle Funcitons
        #region Private Class Event
        public event EventHandler AddingNewSMSTasks;
        protected virtual void OnAddingNewSMSTasks(SMSTask[] taskList)
        {
            // Handlers are plain EventHandler, so they cast e to SMSSendDataEventArgs to read the
            // tasks.
            if (AddingNewSMSTasks != null) AddingNewSMSTasks(this, new SMSSendDataEventArgs(taskList));
        }

        public event EventHandler RemovingSMSContactors;
        /// <summary>
        /// 触发一个事件，该事件通知，发出移除某些联系人信息而发生的
        /// </summary>
        /// <param name="contactorList">联系人列表</param>
        protected virtual void OnRemovingSMSContactors(SMSContactor[] contactorList)
        {
            if (RemovingSMSContactors != null) RemovingSMSContactors(this, new SMSSendContactEventArgs(contactorList));
        }

        public event EventHandler AfterEditGroup;
        protected virtual void OnAfterEditGroup(SMSContactorGroup group)
        {
            // group is null when SMSContactorGroupDataProvider.Update returned false.
            if (AfterEditGroup != null)
                AfterEditGroup(this, new SMSSendGroupUpdateEventArgs(group));
        }

        public event EventHandler AfterRemoveGroup;
        protected virtual void OnAfterRemoveGroup(SMSContactorGroup group)
        {
            // group is null when the selected node was a contact.
            if (AfterRemoveGroup != null)
                AfterRemoveGroup(this, new SMSSendGroupDeleteEventArgs(group));
        }
        #endregion Private Class Event
        #endregion Event Handle Functions
    }
}
