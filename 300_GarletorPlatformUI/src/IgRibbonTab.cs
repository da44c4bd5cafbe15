/*
 * Keeps an Infragistics ribbon tab in step with this command bar's items, each item becoming one
 * or more ribbon groups. Create builds the native tab on first use, or again after it was
 * disposed, puts it in the ribbon and then forces a full sync through UpdateCommandBar. Property
 * setters write through to the native tab once it exists and call MarkUpdateRequired, which also
 * flags the Parent. UpdateCommandBar reconciles the tab's groups against the item list, keeping
 * matching groups, creating missing ones and dropping stale ones. OnBeforeItemAdded applies saved
 * ribbon customization settings to each item before it joins the tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI.Ribbon_Customization;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Implementation of IRibbonTab using Infragistics controls
    /// </summary>
    internal class IgRibbonTab : AbstractCommandBar, IRibbonTab
    {
        private string _text;
        private string _keyTip;
        /// <summary>
        /// Stays null until Create runs, so setters only change the cached fields until then, and
        /// UpdateCommandBar needs it to be set.
        /// </summary>
        private RibbonTab _tab;
        /// <summary>
        /// Rebuilt together with _tab in Create; Groups returns null while it is still null.
        /// </summary>
        private IgRibbonGroupItemCollection _items;
        private bool _visible = true;

        /// <summary>
        /// Indicates whether or not this tab is enabled
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Constructs the ribbon tab
        /// </summary>
        /// <param name="window">The window containing the ribbon tab</param>
        /// <param name="id">The ID of the ribbon tab</param>
        /// <param name="text">The text for the ribbon tab</param>
        public IgRibbonTab(IStudioWindow window, string id, string text)
            : base(window,id)
        {
            _text = text;
        }

        /// <summary>
        /// The parent of this ribbon tab
        /// </summary>
        public ICommandBar Parent { get; set; }

        /// <summary>
        /// The text of this ribbon tab
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (_tab != null)
                {
                    _tab.Caption = _text;
                }
                MarkUpdateRequired();
            }
        }

        /// <summary>
        /// The key tip of this ribbon tab
        /// </summary>
        public string KeyTip
        {
            get
            {
                return _keyTip;
            }
            set
            {
                _keyTip = value;
                if (_tab != null)
                {
                    _tab.KeyTip = _keyTip;
                }
                MarkUpdateRequired();
            }
        }

        /// <summary>
        /// The enumeration of ribbon groups in this tab
        /// </summary>
        public IEnumerable<IRibbonGroup> Groups
        {
            get
            {
                if (_items != null)
                {
                    // Only groups tagged with an IRibbonGroup are returned; groups whose tag is
                    // some other item type, such as a wrapper, are filtered out by OfType.
                    return _items.Cast<RibbonGroup>()
                        .Where(item => item.Tag != null)
                        .Select(item => item.Tag)
                        .OfType<IRibbonGroup>();
                }
                return null;
            }
        }

        public IRibbonGroup CreateRibbonGroup(string id, string text)
        {
            // The group is only constructed here; nothing in this method adds it to this tab's
            // items.
            return new IgRibbonGroup(Window, id, text);
        }

        /// <summary>
        /// Indicates whether or not this ribbon tab is visible
        /// </summary>
        public bool Visible
        {
            get
            {
                // A tab reports hidden when it has no items or only separators and hidden items,
                // even if _visible is true; for example, a tab holding a single separator is
                // hidden.
                return _visible && Items.Any(item => item.Visible && !IsCommandBarSeparator(item));
            }
            set
            {
                _visible = value;
                MarkUpdateRequired();
            }
        }

        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // A tab that is not visible is never built or placed into the ribbon.
            if (Visible)
            {
                var ribbon = (Ribbon)nativeCommandBarItemCollection.NativeCommandBar;
                // A disposed native tab is replaced by a new one, along with a fresh group
                // collection bound to it.
                if (_tab == null || _tab.Disposed)
                {
                    _tab = new RibbonTab(Id, Text);
                    _tab.Tag = this;
                    if (!string.IsNullOrEmpty(_keyTip))
                    {
                        _tab.KeyTip = _keyTip;
                    }
                    // An index of -1 or past the end of the ribbon's tabs appends the tab instead
                    // of inserting it.
                    if (index >= 0 && index < ribbon.Tabs.Count)
                    {
                        ribbon.Tabs.Insert(index, _tab);
                    }
                    else
                    {
                        ribbon.Tabs.Add(_tab);
                    }
                    _items = new IgRibbonGroupItemCollection(_tab);
                }

                // Keeps the tab from being added to the native collection a second time when it
                // already holds it, as on a repeat Create.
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

                // Forces a full rebuild so the new or reused tab gets groups for every current
                // item.
                UpdateCommandBar(true);
            }
        }


        /// <summary>
        /// Executes any cleanup that is necessary on the control
        /// </summary>
        public void Dispose()
        {
        }

        public override void MarkUpdateRequired()
        {
            base.MarkUpdateRequired();

            // Propagating the flag lets the parent ribbon know it must rebuild on its next update
            // as well.
            if (Parent != null)
            {
                Parent.MarkUpdateRequired();
            }
        }

        public override void UpdateCommandBar(bool force)
        {
            var items = GetActualItems();
            // Without a pending change or force, only the visible groups' contents are refreshed
            // in the else branch, and the tab's group list is left alone.
            if (UpdateRequired || force)
            {
                // Works on a copy because groups are removed from the live collection inside the
                // loop.
                var groups = new RibbonGroup[_tab.Groups.Count];
                _tab.Groups.CopyTo(groups, 0);

                var groupIndex = 0;
                for (var i = 0; i < groups.Length; i++, groupIndex++)
                {
                    var group = groups[i];
                    var tag = group.Tag;
                    if (tag != null)
                    {
                        var item = tag as ICommandBarItem;
                        // A group survives only if its tag is one of the current actual items;
                        // every other group has its controls hidden and is removed.
                        if (item != null && items.Contains(item))
                        {
                            continue;
                        }
                    }
                    HideCommandBarItemControls(_tab.Groups[groupIndex]);
                    _tab.Groups.RemoveAt(groupIndex);
                    // groupIndex tracks the live position, so stepping it back keeps it aligned
                    // with i. For example, with groups [A, X, B] and items [A, B], X is removed at
                    // live index 1 and B is then found at live index 1 as well.
                    groupIndex--;
                }

                var snapshotIndex = 0;
                var insertIndex = 0;
                groups = new RibbonGroup[_tab.Groups.Count];
                // The survivors are snapshotted again; each one's tag is a known item, so the cast
                // in the loop below succeeds.
                _tab.Groups.CopyTo(groups, 0);

                foreach (var item in items)
                {
                    // snapshotIndex walks the surviving snapshot and insertIndex is the live insert
                    // position. They advance together only when the item already owns the next group.
                    var itemGroup = snapshotIndex < groups.Length ? (ICommandBarItem)groups[snapshotIndex].Tag : null;
                    if (itemGroup != null && item == itemGroup)
                    {
                        snapshotIndex++;
                        insertIndex++;
                        // One item may own several consecutive groups when its Create added more
                        // than one, so all of them are skipped over.
                        while (snapshotIndex < groups.Length && ReferenceEquals(groups[snapshotIndex].Tag, item))
                        {
                            snapshotIndex++;
                            insertIndex++;
                        }
                        var abstractItem = item;
                        var subCommandBarItem = abstractItem as SubCommandBarItem;
                        if (subCommandBarItem != null)
                        {
                            // A wrapper item is unwrapped so that the ribbon group inside it can
                            // refresh its own contents.
                            abstractItem = subCommandBarItem.InnerItem;
                        }
                        var ribbonGroup = abstractItem as IRibbonGroup;
                        ribbonGroup?.UpdateCommandBar(force);
                    }
                    else
                    {
                        var count = _tab.Groups.Count;
                        // New groups appear at insertIndex. For example, with groups [A, B] and
                        // items [A, C, B], C is created at index 1 and tagged, and B is then
                        // matched at live index 2.
                        item.Create(_items, insertIndex);
                        // The change in the group count tells how many groups this item produced,
                        // and each one is tagged with the item.
                        var added = _tab.Groups.Count - count;
                        for (var i = 0; i < added; i++)
                        {
                            var barItem = _tab.Groups[insertIndex++];
                            barItem.Tag = item;
                        }
                    }
                }

                // Groups left unmatched, such as old groups of items that moved earlier in the
                // order, are removed. With groups [A, B] and items [B, A], B is recreated at index
                // 0 and the old B group is dropped here.
                while (snapshotIndex < groups.Length)
                {
                    HideCommandBarItemControls(groups[snapshotIndex]);
                    _tab.Groups.Remove(groups[snapshotIndex]);
                    snapshotIndex++;
                }

                ResetUpdateRequired();
            }
            else
            {
                foreach (var item in items)
                {
                    ICommandBarItem abstractItem;
                    var subCommandBarItem = item as SubCommandBarItem;
                    if (subCommandBarItem == null)
                    {
                        abstractItem = item;
                    }
                    else
                    {
                        abstractItem = subCommandBarItem.InnerItem;
                    }
                    var ribbonGroup = abstractItem as IRibbonGroup;
                    if (ribbonGroup != null && ribbonGroup.Visible)
                    {
                        ribbonGroup.UpdateCommandBar(force);
                    }
                }
            }
        }

        private static void HideCommandBarItemControls(RibbonGroup ribbonGroup)
        {
            // Only tools whose tag is an ICommandBarControl have a hosted control, and each one is
            // set invisible before its group is removed.
            var controlItems = ribbonGroup.Tools.Cast<ToolBase>().Select(tool => tool.Tag).OfType<ICommandBarControl>();
            foreach (var controlItem in controlItems)
            {
                controlItem.Control.Visible = false;
            }
        }

        protected override void OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            var location = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationGroupsSettingsGroup>("Ribbon.Groups.Locations");
            // Without the saved settings group the item keeps its current visibility and custom
            // flag.
            if (location == null)
            {
                return;
            }

            var savedSetting = location.GetSetting(item.Id);
            if (savedSetting == null)
            {
                // An item with no saved entry is marked as not custom.
                item.IsCustomItem = false;
                return;
            }

            if (savedSetting.CustomizationType != null)
            {
                // Clear hides the item and Import shows it; any other customization type leaves
                // visibility unchanged.
                if (savedSetting.CustomizationType.Value == Garletor.Platform.Interfaces.CommandBars.CustomizationType.Clear)
                {
                    item.SetVisibility(false);
                }
                else if (savedSetting.CustomizationType.Value == Garletor.Platform.Interfaces.CommandBars.CustomizationType.Import)
                {
                    item.SetVisibility(true);
                }
            }

            item.IsCustomItem = savedSetting.IsCustomItem;
        }

        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            // The explicit interface members only forward to the base class's stored values.
            get { return base.CustomizationType; }
            set { base.CustomizationType = value; }
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get { return base.IsCustomItem; }
            set { base.IsCustomItem = value; }
        }
    }
}
