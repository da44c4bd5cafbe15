/*
 * Wraps an Infragistics RibbonTab so that the platform can treat it as a command bar with its own
 * list of ribbon groups. Text, key tip and visibility are stored in fields and copied to the
 * native tab once Create builds it. Create inserts the native tab and then forces
 * UpdateCommandBar, which brings the tab's native groups into line with the items from
 * GetActualItems. Each native group's Tag holds the item that made it, and the update pass uses
 * these tags to match groups to items. Changes are reported upward through MarkUpdateRequired, so
 * the parent re-syncs on its next update.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgRibbonTab : AbstractCommandBar, IRibbonTab
    {
        private string _text;
        private string _keyTip;
        /// <summary>
        /// Null until Create runs. It is also rebuilt when the native tab has been disposed, so
        /// code that uses it must expect a different instance after a later Create.
        /// </summary>
        private RibbonTab _tab;
        /// <summary>
        /// Wraps the groups of _tab. Items get it in their Create calls, and their new native
        /// groups are added through it.
        /// </summary>
        private IgRibbonGroupItemCollection _items;
        /// <summary>
        /// The visibility that was asked for. The Visible getter also looks at the items, so this
        /// field alone does not decide whether the tab is shown.
        /// </summary>
        private bool _visible = true;
        private bool _enabled = true;

        public IgRibbonTab(IStudioWindow window, string id, string text)
            : base(window, id)
        {
            _text = text;
        }

        public ICommandBar Parent { get; set; }

        public bool IsDynamic { get { return false; } }

        /// <summary>
        /// Gets or sets text that appears in tab and also in menu command operated by keyboard
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                // Before Create the value is only stored, and Create passes it to the RibbonTab
                // constructor.
                if (_tab != null)
                {
                    _tab.Caption = _text;
                }
                MarkUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets key tip of the tab. Key tips are displayed when Alt key is pressed and
        /// letters of key tips are then used to access menu commands.
        /// </summary>
        public string KeyTip
        {
            get { return _keyTip; }
            set
            {
                _keyTip = value;
                if (_tab != null)
                {
                    // As with Text, a key tip set before Create is only stored, and Create applies
                    // it when it is not empty.
                    _tab.KeyTip = _keyTip;
                }
                MarkUpdateRequired();
            }
        }

        /// <summary>
        /// Gets ribbon groups of the ribbon tab
        /// </summary>
        public IEnumerable<IRibbonGroup> Groups
        {
          
            get
            {
                // Null before Create. After that, only native groups whose Tag is an IRibbonGroup
                // are returned, and untagged groups or groups with other tags are left out.
                return _items == null
                           ? null
                           : _items.Cast<RibbonGroup>().Where(item => item.Tag != null).Select(item =>
                               { 
                                    return item.Tag ;
                                }
                                ).OfType<IRibbonGroup>();
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            // Only stored. It does not call MarkUpdateRequired and is not copied to the native
            // tab.
            set { _enabled = value; }
        }

        public bool Visible
        {
            get
            {
                if (!_visible)
                {
                    return false;
                }
                // The tab counts as visible only if at least one actual item is visible and is not
                // a separator. A tab whose items are all hidden groups or separators reports
                // false, and Create then does nothing.
                var items = GetActualItems();
                return items.Any(item => item.Visible && !IsCommandBarSeparator(item));
            }
            set
            {
                _visible = value;
                MarkUpdateRequired();
            }
        }

        /// <summary>
        /// Creates the ribbon tab it is connected to if the tab does not already exist. Also inserts and/or moves
        /// the tab into the specified position if needed.
        /// </summary>
        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            if (Visible)
            {
                var ribbon = (Ribbon)nativeCommandBarItemCollection.NativeCommandBar;

                // A new native tab is built the first time, and again if the old one was disposed.
                // Otherwise the existing tab is reused and only its position and contents are
                // checked.
                if (_tab == null || _tab.Disposed)
                {
                    _tab = new RibbonTab(Id, Text);
                    // Links the native tab back to this wrapper, the same way groups are linked to
                    // their items through Tag.
                    _tab.Tag = this;
                    if (!string.IsNullOrEmpty(_keyTip))
                    {
                        _tab.KeyTip = _keyTip;
                    }
                    // An index out of range appends the tab. For example, index 5 on a ribbon with
                    // 3 tabs, or index -1, adds it at the end.
                    if (index >= 0 && index < ribbon.Tabs.Count)
                    {
                        ribbon.Tabs.Insert(index, _tab);
                    }
                    else
                    {
                        ribbon.Tabs.Add(_tab);
                    }
                    // Built again for each new native tab, so items always add their groups to the
                    // current _tab.
                    _items = new IgRibbonGroupItemCollection(_tab);
                    OnTabCreated(_tab);
                }

                // Membership is checked through the collection the caller passed, so the tab is
                // added there only if that collection does not report it already.
                if (!nativeCommandBarItemCollection.Contains(_tab))
                {
                    if (index != -1)
                    {
                        nativeCommandBarItemCollection.Insert(index, _tab);
                    }
                    else
                    {
                        nativeCommandBarItemCollection.Add(_tab);
                    }
                }

                // Forced so that the groups of a new or reused tab are synchronised at once,
                // whatever the UpdateRequired flag says.
                UpdateCommandBar(true);
            }
        }

        public void Dispose()
        {
        }

        public override void MarkUpdateRequired()
        {
            base.MarkUpdateRequired();
            if (Parent != null)
            {
                // Passing the flag to the parent lets the parent's next UpdateCommandBar reach
                // this tab even when the parent itself did not change.
                Parent.MarkUpdateRequired();
            }
        }

        /// <summary>
        /// Called once for each new native tab, after it is inserted and _items is ready, so
        /// subclasses can set up the tab.
        /// </summary>
        protected internal virtual void OnTabCreated(RibbonTab tab)
        {
            // Do nothing
        }
        /// <summary>
        /// Updates ribbon tab with its items recursively. If update was not requested and item is set visible,
        /// only update children of the item.
        /// </summary>
        public override void UpdateCommandBar(bool force)
        {
            // Reads _tab without a null check, so Create must have built the tab before this is
            // called.
            var actualItems = GetActualItems();
            if (UpdateRequired | force)
            {
                // First remove all invalid ribbon groups
                var groups = new RibbonGroup[_tab.Groups.Count];
                // The snapshot is walked with i while index follows the same group in the live
                // collection, which shrinks on each removal. For a snapshot [A, B, C] where B is
                // no longer an actual item: A keeps index 1, B is removed at 1 and index goes back
                // to 1, and C, now at live position 1, is checked there.
                _tab.Groups.CopyTo(groups, 0);
                int index = 0;
                for (int i = 0; i < groups.Length; i++)
                {
                    RibbonGroup group = groups[i];
                    var tag = group.Tag;
                    if (tag == null || !(tag is ICommandBarItem) || !actualItems.Contains((ICommandBarItem)tag))
                    {
                        HideCommandBarItemControls(_tab.Groups[index]);
                        _tab.Groups.RemoveAt(index);
                        index--;
                    }
                    index++;
                }

                // Then update/add all ribbon groups
                index = 0;
                // index walks the snapshot of surviving groups, and actualRibbonItemIndex is the
                // live position where the next new group goes. For a snapshot [A, C] and actual
                // items [A, B, C]: A matches, B does not match C so it is created at position 1,
                // and C then matches the same snapshot entry.
                int actualRibbonItemIndex = 0;
                groups = new RibbonGroup[_tab.Groups.Count];
                _tab.Groups.CopyTo(groups, 0);

                foreach (ICommandBarItem item in actualItems)
                {
                    ICommandBarItem foundItem = null;
                    if (index < groups.Length)
                    {
                        foundItem = (ICommandBarItem)groups[index].Tag;
                    }
                    if (foundItem != null && item == foundItem)
                    {
                        index++;
                        actualRibbonItemIndex++;
                        // One item can own several consecutive native groups, and all of them are
                        // skipped together so that the next item is compared with the next owner.
                        while (index < groups.Length && ReferenceEquals(groups[index].Tag, item))
                        {
                            index++;
                            actualRibbonItemIndex++;
                        }
                        var innerItem = item;
                        // Wrapped items are unwrapped, so that a ribbon group inside a
                        // SubCommandBarItem also updates its own children.
                        var subCommandBarItem = item as SubCommandBarItem;
                        if(subCommandBarItem != null)
                        {
                            innerItem = subCommandBarItem.InnerItem;
                        }
                        var ribbonGroup = innerItem as IRibbonGroup;
                        if (ribbonGroup != null)
                        {
                            (ribbonGroup).UpdateCommandBar(force);
                        }
                    }
                    else
                    {
                        // The item's Create may add any number of groups. The new ones are counted
                        // from the change in group count and are taken to sit from
                        // actualRibbonItemIndex onward.
                        var groupCount = _tab.Groups.Count;
                        item.Create(_items, actualRibbonItemIndex); // Create also group
                        var newGroupCount = _tab.Groups.Count;
                        for (int i = 0; i < newGroupCount - groupCount; i++)
                        {
                            var group = _tab.Groups[actualRibbonItemIndex++];
                            // The tag is the outer item, not the unwrapped one, because both
                            // passes compare tags with the entries of GetActualItems.
                            group.Tag = item; // Remember the user command bar item
                        }
                    }
                }

                // All valid items are now updated, so remove remaining ones
                while (index < groups.Length)
                {
                    // Snapshot groups left over did not match the actual items in order, so their
                    // controls are hidden and the groups are removed.
                    HideCommandBarItemControls(groups[index]);
                    _tab.Groups.Remove(groups[index]);
                    index++;
                }
                // Reset only after a full pass, so a later unforced call will only go down into
                // the children.
                ResetUpdateRequired();
            }
            else
            {
                // With no update needed and force false, the group layout is left as it is, and
                // only visible ribbon groups are asked to update their own contents.
                foreach (var ribbonItem in actualItems)
                {
                    var innerItem = ribbonItem is SubCommandBarItem
                        ? ((SubCommandBarItem)ribbonItem).InnerItem
                        : ribbonItem;
                    var ribbonGroup = innerItem as IRibbonGroup;
                    if (ribbonGroup != null && ribbonGroup.Visible)
                    {
                        ribbonGroup.UpdateCommandBar(force);
                    }
                }
            }
        }

        private static void HideCommandBarItemControls(RibbonGroup ribbonGroup)
        {
            // Only tools whose Tag is an ICommandBarControl have a hosted WinForms control to
            // hide. Other tools are skipped.
            var toolControls =
                ribbonGroup.Tools.Cast<ToolBase>().Select(tool => tool.Tag).OfType<ICommandBarControl>();
            foreach (var toolControl in toolControls)
            {
                toolControl.Control.Visible = false;
            }
        }

        protected override bool OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            // Per-item customisations are read from the user settings group
            // "Ribbon.Groups.Locations". If that group is missing, the item is passed to the base
            // unchanged.
            var customGroupLocations = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup
                                                          <RibbonCustomizationGroupsSettingsGroup>
                                                          ("Ribbon.Groups.Locations");
            if (customGroupLocations != null)
            {
                var customItemLocation = customGroupLocations.GetSetting(item.Id);
                if (customItemLocation != null)
                {
                    // Only an explicit Hide or Show changes visibility. A setting with no
                    // customisation type only sets IsCustomItem.
                    if (customItemLocation.CustomizationType.HasValue)
                    {
                        if (customItemLocation.CustomizationType.Value == CommandBars.CustomizationType.Hide)
                        {
                            item.SetVisibility(false);
                        }
                        else if (customItemLocation.CustomizationType.Value == CommandBars.CustomizationType.Show)
                        {
                            item.SetVisibility(true);
                        }
                    }
                    item.IsCustomItem = customItemLocation.IsCustomItem;                   
                }
                else
                {
                    // An item with no saved location is marked as not custom, so an earlier value
                    // of IsCustomItem is not kept.
                    item.IsCustomItem = false;
                }
            }
            return base.OnBeforeItemAdded(item, index);
        }

        IRibbonGroup IRibbonTab.CreateRibbonGroup(string id, string text)
        {
            // The explicit interface members only forward to the base implementation of
            // AbstractCommandBar.
            return base.CreateRibbonGroup(id, text);
        }
        IRibbonGroup IRibbonTab.CreateRibbonGroup(string id, string text, ICommandBarAction action)
        {
            return base.CreateRibbonGroup(id, text, action);
        }

        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get
            {
                return base.CustomizationType;
            }
            set
            {
                base.CustomizationType = value;
            }
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get
            {
                return base.IsCustomItem;
            }
            set
            {
                base.IsCustomItem = value;
            }
        }
    }
}
