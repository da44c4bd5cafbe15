using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    public partial class RibbonCustomizationControl : UserControl
    {
        /// <summary>
        /// Index 0 of imageListActions is the designer's "blank.ico" entry, so nodes and list items
        /// given this index show no real icon.
        /// </summary>
        private const int blankIcon = 0;

        private readonly Dictionary<string, bool>
            _initialRibbonTabsStates;

        private readonly Dictionary<string,
            bool> _initialRibbonGroupsStates;

        private readonly Dictionary<string, Tuple<bool, string>> _initialRibbonActionStates;

        private Dictionary<string, RibbonQuickAccessToolbarLocationAttribute> _qatActionsChanged;

        private Dictionary<string, RibbonTabLocationAttribute> _ribbonTabsChanged;

        private Dictionary<string, List<RibbonGroupLocationAttribute>> _ribbonGroupsChanged;

        private Dictionary<string, List<RibbonGroupLocationAttribute>> _ribbonActionChanged;
        private readonly ILog _log = GlobalServices.LoggingService.GetLogger(typeof(RibbonCustomizationControl).Name);
        private IActionService _actionService;
        private IStudioWindow _studioWindow;
        /// <summary>
        /// Set while the panel itself changes check boxes, during loading and while a check
        /// cascades, so that AfterCheck does not cascade again for each node it touches.
        /// </summary>
        private bool _internalTreeViewUpdate;
        private IFunctionalityFilter _functionalityFilter;

        public RibbonCustomizationControl()
        {
            InitializeComponent();
            imageListActions.Images.Add("elements.ico", IconUtil.IconToBitmap(ImageResources.elements, 16, 16));
            imageListActions.Images.Add("element.ico", IconUtil.IconToBitmap(ImageResources.element, 16, 16));
            _initialRibbonTabsStates = new Dictionary<string, bool>();
            _initialRibbonGroupsStates = new Dictionary<string, bool>();
            _initialRibbonActionStates = new Dictionary<string, Tuple<bool, string>>();
        }

        public bool IsQATCustomization { get; set; }

        public IUserSettingsService UserSettingsService { get; set; }

        internal Dictionary<string, RibbonQuickAccessToolbarLocationAttribute> QATActionsChanged
        {
            get
            {
                if (_qatActionsChanged != null)
                {
                    return _qatActionsChanged;
                }

                _qatActionsChanged = new Dictionary<string, RibbonQuickAccessToolbarLocationAttribute>();

                for (var i = 0; i < treeViewTabs.Nodes.Count; i++)
                {
                    var node = treeViewTabs.Nodes[i];
                    var ribbonCustomizationItem = node.Tag as IRibbonCustomizationItem;
                    // Nodes with no Tag were created in this panel and are always reported. Tagged
                    // nodes are reported only when the Tag is a customization item with a non-null
                    // CustomizationType.
                    if (node.Tag != null && (ribbonCustomizationItem == null || ribbonCustomizationItem.CustomizationType == null))
                    {
                        continue;
                    }
                    // Every qualifying toolbar node is reported, not only changed ones. Neighbours
                    // are sibling names, empty at the ends: for nodes A, B, C, B gets InsertAfter
                    // A and InsertBefore C, and A gets an empty InsertAfter.
                    _qatActionsChanged[node.Name] = new RibbonQuickAccessToolbarLocationAttribute
                    {
                        InsertAfter = i > 0 ? treeViewTabs.Nodes[i - 1].Name : string.Empty,
                        InsertBefore = i < treeViewTabs.Nodes.Count - 1 ? treeViewTabs.Nodes[i + 1].Name : string.Empty,
                        CustomizationType = node.Checked ? CustomizationType.New : CustomizationType.StudioDefault,
                        InstanceName = SanitizeTabGroupNames(node.Text),
                        IsCustomItem = IsTreeNodeCustomRibbonItem(node)
                    };
                }

                return _qatActionsChanged;
            }
        }

        internal Dictionary<string, RibbonTabLocationAttribute> RibbonTabsChanged
        {
            get
            {
                // Built on first read and cached. Later edits in the tree do not show in an
                // earlier result.
                if (_ribbonTabsChanged != null)
                {
                    return _ribbonTabsChanged;
                }

                _ribbonTabsChanged = new Dictionary<string, RibbonTabLocationAttribute>();
                for (var i = 0; i < treeViewTabs.Nodes.Count; i++)
                {
                    var node = treeViewTabs.Nodes[i];
                    var ribbonCustomizationItem = node.Tag as IRibbonCustomizationItem;
                    // A tab counts as changed when it had no state at load, such as a new tab with
                    // a Guid name, or when its check box differs from the state recorded at load.
                    if (!_initialRibbonTabsStates.ContainsKey(node.Name) || _initialRibbonTabsStates[node.Name] != node.Checked)
                    {
                        if(node.Tag != null && (ribbonCustomizationItem == null || ribbonCustomizationItem.CustomizationType == null))
                        {
                            continue;
                        }
                        _ribbonTabsChanged[node.Name] = new RibbonTabLocationAttribute
                        {
                            InsertAfter = i > 0 ? treeViewTabs.Nodes[i - 1].Name : string.Empty,
                            InsertBefore = i < treeViewTabs.Nodes.Count - 1 ? treeViewTabs.Nodes[i + 1].Name : string.Empty,
                            CustomizationType = node.Checked ? CustomizationType.New : CustomizationType.StudioDefault,
                            InstanceName = SanitizeTabGroupNames(node.Text),
                            IsCustomItem = IsTreeNodeCustomRibbonItem(node)
                        };
                    }
                }

                return _ribbonTabsChanged;
            }
        }

        internal Dictionary<string, List<RibbonGroupLocationAttribute>> RibbonGroupsChanged
        {
            get
            {
                if (_ribbonGroupsChanged != null)
                {
                    return _ribbonGroupsChanged;
                }

                _ribbonGroupsChanged = new Dictionary<string, List<RibbonGroupLocationAttribute>>();
                foreach (TreeNode tab in treeViewTabs.Nodes)
                {
                    for (var i = 0; i < tab.Nodes.Count; i++)
                    {
                        var node = tab.Nodes[i];
                        var ribbonCustomizationItem = node.Tag as IRibbonCustomizationItem;
                        if (!_initialRibbonGroupsStates.ContainsKey(node.Name) || _initialRibbonGroupsStates[node.Name] != node.Checked)
                        {
                            if (node.Tag != null && (ribbonCustomizationItem == null || ribbonCustomizationItem.CustomizationType == null))
                            {
                                continue;
                            }
                            // Keyed by group node name with a list of locations, so a name found
                            // under several tabs gives one entry per tab.
                            if (!_ribbonGroupsChanged.ContainsKey(node.Name))
                            {
                                _ribbonGroupsChanged[node.Name] = new List<RibbonGroupLocationAttribute>();
                            }

                            var path = tab.Name;
                            _ribbonGroupsChanged[node.Name].Add(new RibbonGroupLocationAttribute
                            {
                                Path = path,
                                InsertAfter = i > 0 ? tab.Nodes[i - 1].Name : string.Empty,
                                InsertBefore = i < tab.Nodes.Count - 1 ? tab.Nodes[i + 1].Name : string.Empty,
                                CustomizationType = node.Checked ? CustomizationType.New : CustomizationType.StudioDefault,
                                InstanceName = SanitizeTabGroupNames(node.Text),
                                IsCustomItem = IsTreeNodeCustomRibbonItem(node)
                            });
                        }
                    }
                }

                return _ribbonGroupsChanged;
            }
        }

        internal Dictionary<string, List<RibbonGroupLocationAttribute>> RibbonActionsChanged
        {
            get
            {
                if (_ribbonActionChanged != null)
                {
                    return _ribbonActionChanged;
                }

                _ribbonActionChanged = new Dictionary<string, List<RibbonGroupLocationAttribute>>();
                foreach (TreeNode tab in treeViewTabs.Nodes)
                {
                    foreach (TreeNode group in tab.Nodes)
                    {
                        for (var i = 0; i < group.Nodes.Count; i++)
                        {
                            var node = group.Nodes[i];
                            // Item2 holds the group text recorded at load, so an action whose
                            // group text differs from that value also counts as changed.
                            if (!_initialRibbonActionStates.ContainsKey(node.Name) ||
                                _initialRibbonActionStates[node.Name].Item1 != node.Checked ||
                                _initialRibbonActionStates[node.Name].Item2 != group.Text)
                            {
                                var action = node.Tag as IgCommandBarAction;
                                // The key is the command bar action's Id when the Tag is one,
                                // otherwise the node name.
                                var actionId = action == null ? node.Name : action.Id;
                                if (node.Tag != null && (action == null || (node.Tag as IRibbonCustomizationItem).CustomizationType == null))
                                {
                                    continue;
                                }
                                if (!_ribbonActionChanged.ContainsKey(actionId))
                                {
                                    _ribbonActionChanged[actionId] = new List<RibbonGroupLocationAttribute>();
                                }

                                // Actions are located as "tab/group" using node names, not display
                                // text.
                                var path = tab.Name + "/" + group.Name;
                                _ribbonActionChanged[actionId].Add(new RibbonGroupLocationAttribute
                                {
                                    Path = path,
                                    InsertAfter = i > 0 ? group.Nodes[i - 1].Name : string.Empty,
                                    InsertBefore = i < group.Nodes.Count - 1 ? group.Nodes[i + 1].Name : string.Empty,
                                    CustomizationType = node.Checked ? CustomizationType.New : CustomizationType.StudioDefault,
                                    InstanceName = node.Text,
                                    IsCustomItem = IsTreeNodeCustomRibbonItem(node)
                                });
                            }
                        }
                    }
                }

                return _ribbonActionChanged;
            }
        }

        internal event EventHandler ResetCustomizations;

        /// <summary>
        /// Setting this rebuilds the tree at once, so IsQATCustomization must be set first or the
        /// wrong layout is loaded.
        /// </summary>
        internal IStudioWindow StudioWindow
        {
            private get { return _studioWindow; }
            set
            {
                _studioWindow = value;
                _actionService = value.ActionService;
                _functionalityFilter = StudioPlatform.Studio.FunctionalityFilter;
                Reload();
            }
        }

        private void Reload()
        {
            if (StudioWindow != null)
            {
                // Repainting is held off while the tree is cleared and refilled.
                treeViewTabs.BeginUpdate();
                treeViewTabs.Nodes.Clear();
                if (IsQATCustomization)
                {
                    LoadQATActions();
                }
                else
                {
                    LoadRibbonTabs();
                }
                treeViewTabs.EndUpdate();

                LoadActionsListView();
                if (treeViewTabs.Nodes.Count > 0)
                {
                    treeViewTabs.SelectedNode = treeViewTabs.Nodes[0];
                }
            }
            // Runs even when no window is set, so the new-tab and new-group buttons always follow
            // the mode.
            btnNewTab.Enabled = !IsQATCustomization;
            btnNewGroup.Enabled = !IsQATCustomization;
        }

        private void LoadQATActions()
        {
            var commandBar = _studioWindow.CommandBars.RibbonQuickAccessToolbar;
            // Nodes are created checked or unchecked from the toolbar state. The flag keeps this
            // from being taken as user checks.
            _internalTreeViewUpdate = true;
            foreach (var item in commandBar.Items)
            {
                AddTreeNode(item.Id, item);
            }
            _internalTreeViewUpdate = false;
        }

        private void LoadRibbonTabs()
        {
            var ribbon = _studioWindow.CommandBars.Ribbon as IgRibbon;
            if (ribbon == null)
            {
                return;
            }

            _internalTreeViewUpdate = true;
            foreach (var tab in ribbon.Items)
            {
                // Only the first tab with a given Id gets a node. Later tabs with the same Id are
                // skipped.
                if (!treeViewTabs.Nodes.ContainsKey(tab.Id))
                {
                    AddRibbonTab(tab);
                }
            }
            // Only the first tab stays expanded after loading.
            treeViewTabs.CollapseAll();
            if (treeViewTabs.Nodes != null && treeViewTabs.Nodes.Count > 0)
            {
                treeViewTabs.Nodes[0].Expand();
            }
            _internalTreeViewUpdate = false;
        }

        private void AddRibbonTab(ICommandBarItem tab)
        {
            // The item may wrap the tab, so GetItem is tried when it is not a tab itself.
            var ribbonTab = tab as IgRibbonTab ?? tab.GetItem() as IgRibbonTab;
            if (ribbonTab != null)
            {
                // Custom items carry a suffix in their display text. SanitizeTabGroupNames removes
                // it again before reporting.
                var text = IsCommandBarCustomRibbonItem(ribbonTab)
                    ? ribbonTab.Text + " " + StringResources.CustomizeRibbon_CustomItemText
                    : ribbonTab.Text;
                if (string.IsNullOrWhiteSpace(text))
                {
                    text = StringResources.CustomizeRibbon_NoNameItem;
                }
                var treeNode = treeViewTabs.Nodes.Add(tab.Id, text, blankIcon, blankIcon);
                treeNode.ImageIndex = imageListActions.Images.IndexOfKey("elements.ico");
                treeNode.SelectedImageIndex = treeNode.ImageIndex;
                treeNode.Tag = ribbonTab;
                treeNode.Checked = ribbonTab.Visible;
                // Keyed by the same Id as the node name, which is what the change getters look up.
                _initialRibbonTabsStates[tab.Id] = treeNode.Checked;

                foreach (var group in ribbonTab.Items)
                {
                    if (!treeNode.Nodes.ContainsKey(group.Id))
                    {
                        AddRibbonGroup(group, treeNode);
                    }
                }
            }
        }

        private void AddRibbonGroup(ICommandBarItem group, TreeNode treeNode)
        {
            var ribbonGroup = group as IgRibbonGroup ?? group.GetItem() as IgRibbonGroup;
            if (ribbonGroup != null)
            {
                var text = IsCommandBarCustomRibbonItem(ribbonGroup)
                    ? ribbonGroup.Text + " " + StringResources.CustomizeRibbon_CustomItemText
                    : ribbonGroup.Text;
                if (string.IsNullOrWhiteSpace(text))
                {
                    text = StringResources.CustomizeRibbon_NoNameItem;
                }
                var treeNodeGroup = treeNode.Nodes.Add(group.Id, text, blankIcon, blankIcon);
                treeNodeGroup.ImageIndex = imageListActions.Images.IndexOfKey("element.ico");
                treeNodeGroup.SelectedImageIndex = treeNodeGroup.ImageIndex;
                treeNodeGroup.Tag = ribbonGroup;
                treeNodeGroup.Checked = ribbonGroup.Visible;
                _initialRibbonGroupsStates[group.Id] = treeNodeGroup.Checked;

                foreach (var action in ribbonGroup.Items)
                {
                    if (!treeNodeGroup.Nodes.ContainsKey(action.Id))
                    {
                        AddRibbonGroupAction(action.Id, treeNodeGroup, action);
                    }
                }
            }
        }

        private void AddRibbonGroupAction(string actionId, TreeNode groupTreeNode, ICommandBarItem item, bool custom = false)
        {

            IAction action;
            // Only StudioException is caught. It is logged and the action gets no node, while
            // other exceptions propagate.
            try
            {
                action = _actionService.GetAction(actionId);
            }
            catch (StudioException e)
            {
                _log.Error("Failed to get action information for: " + actionId, e);
                return;
            }

            if (action != null)
            {
                var imageIndex = blankIcon;
                if (action.Icon != null)
                {
                    // Icons are appended, so the new image is always at Count - 1.
                    imageListActions.Images.Add(action.Icon);
                    imageIndex = imageListActions.Images.Count - 1;
                }

                var actionText = action.Text;
                var commandBarItem = item.GetItem();
                if (commandBarItem != null && commandBarItem is IgCommandBarAction commandBarAction)
                {
                    actionText = commandBarAction.Text;
                }

                var treeNode = groupTreeNode.Nodes.Add(actionId, SanitizeActionName(actionText), imageIndex, imageIndex);
                treeNode.Tag = commandBarItem;
                // A loaded action shows as checked only if its group is checked and the item is
                // visible.
                treeNode.Checked = item != null ? groupTreeNode.Checked && item.Visible : action.Available;
                var actionState = new Tuple<bool, string>(treeNode.Checked, groupTreeNode.Text);
                // Actions added in this panel get no state at load, so they are always reported as
                // changed.
                if (!custom)
                {
                    _initialRibbonActionStates[actionId] = actionState;
                }
                // Selecting the new node raises BeforeSelect, which refreshes the button states
                // for it.
                treeViewTabs.SelectedNode = treeNode;
            }
        }

        private void AddTreeNode(string actionId, ICommandBarItem item)
        {
            var action = _actionService.GetAction(actionId);
            if (action != null)
            {
                var treeNode = treeViewTabs.Nodes.Add(action.Id, SanitizeActionName(action.Text));
                if (item == null)
                {
                    // Actions added from the list have no command bar item yet, so one is made and
                    // marked custom. This gives the node a customization-item Tag.
                    item = new IgCommandBarAction(StudioWindow, action)
                    {
                        IsCustomItem = true
                    };
                }
                treeNode.Tag = item.GetItem();
                treeNode.Checked = item.Visible;
                if (action.Icon != null)
                {
                    imageListActions.Images.Add(action.Icon);
                    treeNode.ImageIndex = imageListActions.Images.Count - 1;
                    treeNode.SelectedImageIndex = imageListActions.Images.Count - 1;
                }
            }
        }

        private void LoadActionsListView()
        {
            var actions = _actionService.Actions;
            foreach (var action in actions)
            {
                // if action isn't actually defined yet (will be defined when that plugin is loaded) then skip
                if (action.IsActionCreated)
                {
                    AddAction(action);
                }
            }
        }

        private void AddAction(IActionInfo actionInfo)
        {
            var actionName = SanitizeActionName(actionInfo.Name);
            var actionIcon = actionInfo.Icon;
            IAction action = null;
            try
            {
                // Any failure to resolve the action is swallowed. The action then stays null and
                // is not listed.
                action = _actionService.GetAction(actionInfo.Id);
            }
            catch
            {
            }

            if (action != null
                && action.Available
                && !(action is IDynamicAction))
            {
                // The live action's text and icon win over the info's name and icon when present.
                if (!string.IsNullOrWhiteSpace(action.Text))
                {
                    actionName = SanitizeActionName(action.Text);
                }

                if (action.Icon != null)
                {
                    actionIcon = action.Icon;
                }

                var item = listViewActions.Items.Add(action.Id, actionName, blankIcon);
                if (actionIcon != null)
                {
                    imageListActions.Images.Add(IconUtil.IconToBitmap(actionIcon, 16, 16));
                    item.ImageIndex = imageListActions.Images.Count - 1;
                }
                item.SubItems.Add(actionInfo.Category);
            }
        }

        private string SanitizeTabGroupNames(string name)
        {
            var sanitize = name.EndsWith(StringResources.CustomizeRibbon_CustomItemText);
            if (sanitize)
            {
                var trim = StringResources.CustomizeRibbon_CustomItemText.ToCharArray();
                // The suffix is trimmed by TrimEnd with its characters as a set, not as a whole
                // string.
                name = name.TrimEnd(trim);
            }

            return name.Trim();
        }

        private string SanitizeActionName(string name)
        {
            // Removes '&' mnemonic markers. A null name gives null.
            return name?.Replace("&", "").Trim();
        }

        #region Event handlers

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (IsQATCustomization)
            {
                foreach (ListViewItem selectedItem in listViewActions.SelectedItems)
                {
                    // Searches the whole tree. The first duplicate stops the loop, and items added
                    // before it stay added.
                    if (treeViewTabs.Nodes.Find(selectedItem.Name, true).Any())
                    {
                        GlobalServices.MessageService.ShowWarning(this, StringResources.CustomizeRibbon_QATActionAlreadyExists);
                        return;
                    }
                    AddTreeNode(selectedItem.Name, null);
                }
            }
            else
            {
                if (treeViewTabs.SelectedNode.Parent == null)
                {
                    GlobalServices.MessageService.ShowWarning(this, StringResources.CustomizeRibbon_AddActionsOnlyToGroups);
                    return;
                }

                // With an action selected (level 2), its parent group is the target. With a group
                // selected (level 1), the group itself is the target.
                var groupNode = treeViewTabs.SelectedNode.Level == 2 ? treeViewTabs.SelectedNode.Parent : treeViewTabs.SelectedNode;
                foreach (ListViewItem selectedItem in listViewActions.SelectedItems)
                {
                    if (groupNode.Nodes.Find(selectedItem.Name, true).Any())
                    {
                        GlobalServices.MessageService.ShowWarning(this, StringResources.CustomizeRibbon_ActionAlreadyExists);
                        return;
                    }
                    //add action
                    var action = _actionService.GetAction(selectedItem.Name);
                    if (action != null)
                    {
                        var actionCommandBarItem = new IgCommandBarAction(StudioWindow, action)
                        {
                            IsCustomItem = true,
                            CustomizationType = CustomizationType.New
                        };
                        AddRibbonGroupAction(action.Id, groupNode, actionCommandBarItem, true);
                    }
                }
                // The group is expanded so the new actions can be seen.
                groupNode.ExpandAll();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            treeViewTabs.Nodes.Remove(treeViewTabs.SelectedNode);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            var selectedNode = treeViewTabs.SelectedNode;
            if (selectedNode != null)
            {
                MoveNodeUp(selectedNode);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            var selectedNode = treeViewTabs.SelectedNode;
            if (selectedNode != null)
            {
                MoveNodeDown(selectedNode);
            }
        }

        private void MoveNodeUp(TreeNode node)
        {
            var parent = node.Parent;
            // The index is read before Remove, which detaches the node and resets its Index.
            var index = node.Index;
            if (node.Index == 0)
            {
                return;
            }
            // A node can sit in only one collection, so a clone, which takes Name, Text, Tag,
            // Checked and child nodes, is inserted and the original is removed. For A, B, C,
            // moving C (index 2) removes it to give A, B, and inserting it at 1 gives A, C, B.
            var insertedNode = (TreeNode)node.Clone();
            node.Remove();
            if (parent == null)
            {
                treeViewTabs.Nodes.Insert(index - 1, insertedNode);
                treeViewTabs.SelectedNode = insertedNode;
                return;
            }
            parent.Nodes.Insert(index - 1, insertedNode);
            parent.TreeView.SelectedNode = insertedNode;
        }

        private void MoveNodeDown(TreeNode node)
        {
            var parent = node.Parent;
            var index = node.Index;
            if (node.Index + 1 == (parent == null ? treeViewTabs.Nodes.Count : parent.Nodes.Count))
            {
                return;
            }
            // After the node is removed, index + 1 is the slot after its old next sibling. For A,
            // B, C, moving A removes it to give B, C, and inserting it at 1 gives B, A, C.
            var insertedNode = (TreeNode)node.Clone();
            node.Remove();
            if (parent == null)
            {
                treeViewTabs.Nodes.Insert(index + 1, insertedNode);
                treeViewTabs.SelectedNode = insertedNode;
                return;
            }
            parent.Nodes.Insert(index + 1, insertedNode);
            parent.TreeView.SelectedNode = insertedNode;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only on Yes. Handlers run before the restart so they act while the application is
            // still running.
            var response = GlobalServices.MessageService.AskYesNoQuestion(this, StringResources.CustomizeRibbon_ResetCustomizations);
            if (response == DialogResult.Yes)
            {
                ResetCustomizations?.Invoke(this, e);
                StudioPlatform.Studio.Restart();
            }
        }

        private void listViewActions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Assigning a sorter re-sorts the list at once, using the clicked column.
            listViewActions.ListViewItemSorter = new ListViewItemComparer(e.Column);
        }

        private void btnNewTab_Click(object sender, EventArgs e)
        {
            if (IsQATCustomization)
            {
                return;
            }

            // A Guid name keeps the node unique and absent from the state recorded at load. With
            // no Tag, the node counts as custom and is always reported.
            var treeNode = treeViewTabs.Nodes.Add(Guid.NewGuid().ToString(), StringResources.CustomizeRibbon_NewTab + " " + StringResources.CustomizeRibbon_CustomItemText);
            treeNode.ImageIndex = imageListActions.Images.IndexOfKey("elements.ico");
            treeNode.SelectedImageIndex = treeNode.ImageIndex;
            treeNode.Checked = true;
            treeViewTabs.SelectedNode = treeNode;
        }

        private void treeViewTabs_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // In-place label editing is always cancelled. Renaming goes through the RenameItem
            // dialog from btnRename or F2.
            e.CancelEdit = true;
        }

        private void btnNewGroup_Click(object sender, EventArgs e)
        {
            if (treeViewTabs.SelectedNode != null)
            {
                var parent = treeViewTabs.SelectedNode;
                // Walks up to the tab root, so a new group always goes first in the selected
                // node's tab, whatever level is selected.
                while (parent.Parent != null) { parent = parent.Parent; }
                var treeNode = parent.Nodes.Insert(0, Guid.NewGuid().ToString(), StringResources.CustomizeRibbon_NewGroup + " " + StringResources.CustomizeRibbon_CustomItemText);
                treeNode.ImageIndex = imageListActions.Images.IndexOfKey("element.ico");
                treeNode.SelectedImageIndex = treeNode.ImageIndex;
                treeNode.Checked = true;
                treeViewTabs.SelectedNode = treeNode;
            }
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            if (treeViewTabs.SelectedNode != null && treeViewTabs.SelectedNode.Level <= 2)
            {
                var text = treeViewTabs.SelectedNode.Text;
                // The custom suffix is removed before the dialog and put back after a real rename,
                // so the reported name can still be recognised as custom.
                var sanitize = text.EndsWith(StringResources.CustomizeRibbon_CustomItemText);
                if (sanitize)
                {
                    var trim = StringResources.CustomizeRibbon_CustomItemText.ToCharArray();
                    text = text.TrimEnd(trim);
                }
                var renameItem = new RenameItem(text.Trim());
                // Accepted only when the trimmed text differs. Otherwise the node keeps its text
                // and suffix.
                if (renameItem.ShowDialog(this) == DialogResult.OK && text.Trim() != renameItem.Output.Trim())
                {
                    treeViewTabs.SelectedNode.Text = renameItem.Output;
                    if (sanitize)
                    {
                        treeViewTabs.SelectedNode.Text = treeViewTabs.SelectedNode.Text + " " + StringResources.CustomizeRibbon_CustomItemText;
                    }
                }
            }
        }

        private void treeViewTabs_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.Label))
            {
                // Label is null when the edit ended with no new text. The warning is shown only
                // for text that is blank.
                if (e.Label != null)
                {
                    GlobalServices.MessageService.ShowWarning(this, StringResources.CustomizeRibbon_NameIsEmpty);
                }
                e.CancelEdit = true;
            }
        }
        private void treeViewTabs_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!_internalTreeViewUpdate)
            {
                _internalTreeViewUpdate = true;
                UpdateNode(e.Node, e.Node.Checked);
                _internalTreeViewUpdate = false;
            }
        }

        private void UpdateNode(TreeNode node, bool parentChecked)
        {
            // A checked or unchecked tab or group passes its state to every descendant. Action
            // nodes have no children to update.
            node.Checked = parentChecked;
            if (node.Tag is IgRibbonTab tab)
            {
                UpdateTabNode(tab, parentChecked);

                foreach (TreeNode child in node.Nodes)
                {
                    UpdateNode(child, parentChecked);
                }
            }

            if (node.Tag is IgRibbonGroup group)
            {
                UpdateGroupNode(group, parentChecked);

                foreach (TreeNode child in node.Nodes)
                {
                    UpdateNode(child, parentChecked);
                }
            }

            if (node.Tag is IgCommandBarAction action)
            {
                UpdateActionNode(action, parentChecked);
            }
        }

        private void UpdateTabNode(IgRibbonTab tab, bool isChecked)
        {
            if (_initialRibbonTabsStates.ContainsKey(tab.Id))
            {
                // A null type marks the item as unchanged from load. The change getters skip
                // tagged items with a null type.
                tab.CustomizationType = isChecked != _initialRibbonTabsStates[tab.Id]
                    ? CustomizationType.StudioDefault
                    : new CustomizationType?();
            }
            else
            {
                // Items with no state at load get AddOrShow when checked and null when unchecked.
                tab.CustomizationType = isChecked ? CustomizationType.New : new CustomizationType?();
            }
        }

        private void UpdateGroupNode(IgRibbonGroup group, bool isChecked)
        {
            if (_initialRibbonGroupsStates.ContainsKey(group.Id))
            {
                group.CustomizationType = isChecked != _initialRibbonGroupsStates[group.Id]
                    ? CustomizationType.StudioDefault
                    : new CustomizationType?();
            }
            else
            {
                group.CustomizationType = isChecked ? CustomizationType.New : new CustomizationType?();
            }
        }

        private void UpdateActionNode(IgCommandBarAction action, bool isChecked)
        {
            if (_initialRibbonActionStates.ContainsKey(action.Id))
            {
                action.CustomizationType = isChecked != _initialRibbonActionStates[action.Id].Item1
                    ? CustomizationType.StudioDefault
                    : new CustomizationType?();
            }
            else
            {
                action.CustomizationType = isChecked ? CustomizationType.New : new CustomizationType?();
            }
        }

        private bool IsTreeNodeCustomRibbonItem(TreeNode node)
        {
            // A node with no Tag was created in this panel and always counts as custom.
            return node.Tag == null
                   || ((node.Tag as IRibbonCustomizationItem)?.IsCustomItem ?? false);
        }

        private bool IsCommandBarCustomRibbonItem(AbstractCommandBar commandBar)
        {
            return (commandBar as IRibbonCustomizationItem)?.IsCustomItem ?? false;
        }

        private void treeViewTabs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2
                && treeViewTabs.SelectedNode != null && treeViewTabs.SelectedNode.Level <= 2)
            {
                var text = treeViewTabs.SelectedNode.Text;
                var sanitize = text.EndsWith(StringResources.CustomizeRibbon_CustomItemText);
                if (sanitize)
                {
                    var trim = StringResources.CustomizeRibbon_CustomItemText.ToCharArray();
                    text = text.TrimEnd(trim);
                }
                var renameItem = new RenameItem(text.Trim());
                if (renameItem.ShowDialog(this) == DialogResult.OK && text.Trim() != renameItem.Output.Trim())
                {
                    treeViewTabs.SelectedNode.Text = renameItem.Output;
                    if (sanitize)
                    {
                        treeViewTabs.SelectedNode.Text = treeViewTabs.SelectedNode.Text + " " + StringResources.CustomizeRibbon_CustomItemText;
                    }
                }
            }
        }

        private void treeViewTabs_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            var selectedNodeIsCustom = IsTreeNodeCustomRibbonItem(e.Node);
            // BeforeSelect runs before SelectedNode changes, so the buttons are set from e.Node,
            // not from the current selection.
            btnRename.Enabled = selectedNodeIsCustom && !IsQATCustomization;
            btnUp.Enabled = CanMoveNode(e.Node, Direction.Up, selectedNodeIsCustom);
            btnDown.Enabled = CanMoveNode(e.Node, Direction.Down, selectedNodeIsCustom);
            btnRemove.Enabled = selectedNodeIsCustom;
        }

        #endregion

        /// <summary>
        /// Only custom nodes can move, and only toward an existing neighbour. Tabs and command bar
        /// actions may pass any neighbour, while other nodes may pass only a custom one.
        /// Direction.None returns whether the node is custom.
        /// </summary>
        public bool CanMoveNode(TreeNode node, Direction direction, bool? isNodeCustom = null)
        {
            var nodeIsCustom = isNodeCustom ?? IsTreeNodeCustomRibbonItem(node);
            if (nodeIsCustom)
            {
                TreeNode otherNode = null;
                if (direction == Direction.Up)
                {
                    nodeIsCustom = node.PrevNode != null;
                    otherNode = node.PrevNode;
                }
                else if (direction == Direction.Down)
                {
                    nodeIsCustom = node.NextNode != null;
                    otherNode = node.NextNode;
                }

                if (nodeIsCustom && node.Level > 0 &&
                    !(node.Tag is IgCommandBarAction)
                    && otherNode != null)
                {
                    return IsTreeNodeCustomRibbonItem(otherNode);
                }
            }

            return nodeIsCustom;
        }

        #region IComparer implementation

        private class ListViewItemComparer : IComparer
        {
            private readonly int _col;

            public ListViewItemComparer(int column)
            {
                _col = column;
            }

            public int Compare(object x, object y)
            {
                // Ordinal comparison, so sorting is case-sensitive and does not depend on culture.
                // Column 0 is the item text and column 1 is the category.
                return string.CompareOrdinal(((ListViewItem)x).SubItems[_col].Text, ((ListViewItem)y).SubItems[_col].Text);
            }
        }
        #endregion

        public enum Direction
        {
            Up = 0,
            Down = 1,
            None = 2
        }
    }
}
