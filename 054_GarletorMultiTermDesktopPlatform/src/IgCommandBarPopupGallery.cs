/*
 * Wraps an Infragistics PopupGalleryTool as a command bar item that lists actions and runs the one
 * clicked. Text, icon, key tip, shortcut, items and groups are kept in fields first and copied
 * onto the tool by Create. Setters that run while a tool exists also push their change straight to
 * it. Create builds a new tool only when none exists or the old one is disposed, and Dispose
 * discards it so the next Create starts again from the stored state. SetFocus expands a minimized
 * ribbon and pins the parent group, and closing the drop-down puts both back.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarPopupGallery : AbstractCommandBarItem, ICommandBarPopupGallery
    {
        /// <summary>
        /// Key of the filter that CreateGroups inserts first and selects; that filter lists every
        /// stored group.
        /// </summary>
        private const string allFilterId = "allFilterId";
        private PopupGalleryTool _gallery;
        /// <summary>
        /// Group definitions, read only by CreateGroups when a new tool is built.
        /// </summary>
        private readonly List<GroupData> _groups;
        /// <summary>
        /// Actions in display order. A built tool holds one gallery item per entry at the same
        /// index, which Remove relies on.
        /// </summary>
        private readonly List<IAction> _items;
        private string _text;
        private System.Drawing.Icon _icon;
        private string _keyTip;
        private System.Windows.Forms.Shortcut _shortcut;

        /// <summary>
        /// Ribbon display mode saved by ExpandRibbonItems before it forced Expanded; null when
        /// there is nothing to restore.
        /// </summary>
        private RibbonDisplayMode? _ribbonMinimizedState;
        /// <summary>
        /// Set to true when ExpandRibbonItems stops the parent group collapsing, so
        /// RestoreRibbonItemsState later sets CanCollapse back to true.
        /// </summary>
        private bool? _ribbonGroupCanCollapseState;

        public IgCommandBarPopupGallery(string id, string text, System.Drawing.Icon icon)
            : base(id)
        {
            _text = text;
            _icon = icon;
            _groups = new List<GroupData>();
            _items = new List<IAction>();
        }

        public event EventHandler Showing;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (_gallery != null)
                {
                    _gallery.SharedProps.Caption = _text;
                }
            }
        }

        public System.Drawing.Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                if (_gallery != null)
                {
                    // Large and small images are rendered from the one icon at 32 and 16 pixels; a
                    // null icon clears both and switches the tool to text only.
                    _gallery.SharedProps.AppearancesLarge.Appearance.Image = _icon != null ? _icon.IconToBitmap(32, 32) : null;
                    _gallery.SharedProps.AppearancesSmall.Appearance.Image = _icon != null ? _icon.IconToBitmap(16, 16) : null;
                    _gallery.SharedProps.DisplayStyle = _icon != null ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.TextOnlyAlways;
                }
            }
        }

        public string KeyTip
        {
            get { return _keyTip; }
            set
            {
                _keyTip = value;
                if (_gallery != null)
                {
                    _gallery.SharedProps.KeyTip = _keyTip;
                }
            }
        }

        public System.Windows.Forms.Shortcut Shortcut
        {
            get { return _shortcut; }
            set
            {
                _shortcut = value;
                if (_gallery != null)
                {
                    _gallery.SharedProps.Shortcut = _shortcut;
                }
            }
        }

        /// <summary>
        /// Before Create the action is only stored; once a tool exists, a gallery item is also
        /// appended, so both lists keep the same order.
        /// </summary>
        public void Add(IAction action)
        {
            _items.Add(action);
            if (_gallery != null)
            {
                CreateItem(action);
            }
        }

        public void AddRange(IAction[] actions)
        {
            foreach (var action in actions)
            {
                Add(action);
            }
        }

        /// <summary>
        /// The action's position in _items is used as the gallery item index, which holds because
        /// both lists are appended to and cleared together.
        /// </summary>
        public void Remove(IAction action)
        {
            int index = _items.IndexOf(action);
            _items.RemoveAt(index);
            if (_gallery != null)
            {
                _gallery.Items.RemoveAt(index);
            }
        }

        /// <summary>
        /// Only items are removed; the groups and filters built by Create stay.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
            if (_gallery != null)
            {
                _gallery.Items.Clear();
            }
        }

        public IEnumerable<IAction> Actions
        {
            get { return _items; }
        }

        /// <summary>
        /// Groups are only stored here and are built into the gallery during Create, so groups
        /// added after Create do not appear until a new tool is made (after Dispose).
        /// </summary>
        public void AddGroup(string id, string text, string[] items)
        {
            _groups.Add(new GroupData(id, text, items));
        }

        /// <summary>
        /// Looks up the tool stored under the gallery's key in the parent's group on the ribbon's
        /// selected tab, checking each link of the chain. It returns null if no tool is built, if
        /// there is no ribbon or selected tab, or if that tab holds neither the parent's group nor
        /// this tool.
        /// </summary>
        private ToolBase GetTool()
        {
            if (_gallery != null &&
                _gallery.ToolbarsManager != null &&
                _gallery.ToolbarsManager.Ribbon != null &&
                _gallery.ToolbarsManager.Ribbon.SelectedTab != null &&
                _gallery.ToolbarsManager.Ribbon.SelectedTab.Groups != null &&
                _gallery.ToolbarsManager.Ribbon.SelectedTab.Groups.Exists(Parent.Id) &&
                _gallery.ToolbarsManager.Ribbon.SelectedTab.Groups[Parent.Id].Tools != null &&
                _gallery.ToolbarsManager.Ribbon.SelectedTab.Groups[Parent.Id].Tools.Exists(_gallery.Key))
            {
                return _gallery.ToolbarsManager.Ribbon.SelectedTab.Groups[Parent.Id].Tools[_gallery.Key];
            }
            return null;
        }

        /// <summary>
        /// Saves a ribbon mode other than Expanded and then forces Expanded. Once the group's
        /// control exists, it also turns off collapsing of the parent group.
        /// RestoreRibbonItemsState undoes both.
        /// </summary>
        private void ExpandRibbonItems()
        {
            if (_gallery != null && _gallery.ToolbarsManager != null &&
                _gallery.ToolbarsManager.Ribbon != null)
            {
                if (_gallery.ToolbarsManager.Ribbon.DisplayMode != RibbonDisplayMode.Expanded)
                {
                    _ribbonMinimizedState = _gallery.ToolbarsManager.Ribbon.DisplayMode;
                    _gallery.ToolbarsManager.Ribbon.DisplayMode = RibbonDisplayMode.Expanded;
                }
            }

            var group = Parent as IgRibbonGroup;
            if (group != null && group.ControlCreated)
            {
                group.CanCollapse = false;
                _ribbonGroupCanCollapseState = true;
            }
        }

        /// <summary>
        /// The ribbon is expanded before the lookup, and the tool is activated only if it is found,
        /// can activate, is visible and has a UI element. GalleryOnAfterToolCloseup puts the saved
        /// ribbon state back when the drop-down closes.
        /// </summary>
        public void SetFocus()
        {
            ExpandRibbonItems();
            var tool = GetTool();
            if (tool != null && tool.CanActivate && tool.VisibleResolved && tool.UIElement != null)
            {
                tool.IsActiveTool = true;
            }
        }

        /// <summary>
        /// Unlike SetFocus, this does not expand the ribbon, so the drop-down opens only if the
        /// tool is already visible on the selected tab with a UI element.
        /// </summary>
        public void DropDown()
        {
            var tool = GetTool();
            if (tool != null && tool.CanActivate && tool.VisibleResolved && tool.UIElement != null)
            {
                var popup = tool as PopupToolBase;
                if (popup != null)
                {
                    popup.DropDown();
                }
            }
        }

        public bool IsDynamic
        {
            get { return false; }
        }

        /// <summary>
        /// Forwarded only while a tool exists; Create copies Enabled whenever it builds a new tool.
        /// </summary>
        protected override void OnEnabledChanged()
        {
            base.OnEnabledChanged();
            if (_gallery != null)
            {
                _gallery.SharedProps.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Create builds nothing while the item is hidden, so this setting only reaches a tool that
        /// already exists.
        /// </summary>
        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();
            if (_gallery != null)
            {
                _gallery.SharedProps.Visible = Visible;
            }
        }

        /// <summary>
        /// Does nothing while hidden. An index of -1 appends the tool to the native collection, and
        /// any other value inserts it at that position. A second Create without Dispose only places
        /// the same tool again, while Create after Dispose builds a new tool with all stored items
        /// and groups.
        /// </summary>
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            if (Visible)
            {
                var commandBar = (UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;
                bool isNewTool = false;
                // A disposed tool counts as missing, so a new one is built and registered with the
                // toolbars manager.
                if (_gallery == null || _gallery.Disposed)
                {
                    isNewTool = true;
                    _gallery = new PopupGalleryTool(Id);
                    _gallery.SharedProps.Caption = _text;
                    if (_icon != null)
                    {
                        _gallery.SharedProps.AppearancesLarge.Appearance.Image = _icon.IconToBitmap(32, 32);
                        _gallery.SharedProps.AppearancesSmall.Appearance.Image = _icon.IconToBitmap(16, 16);
                    }
                    _gallery.SharedProps.DisplayStyle = (_icon != null ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.TextOnlyAlways);
                    // Item text is always shown and there is no preview in the ribbon. The tool
                    // prefers the large ribbon size and uses one column in both the preview and
                    // the drop-down.
                    _gallery.ShowItemText = ShowGalleryItemText.Always;
                    _gallery.ShowPreviewInRibbon = false;
                    _gallery.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
                    _gallery.MinPreviewColumns = 1;
                    _gallery.MaxPreviewColumns = 1;
                    _gallery.MaxDropDownColumns = 1;
                    _gallery.SharedProps.KeyTip = _keyTip;
                    _gallery.SharedProps.Shortcut = _shortcut;
                    _gallery.SharedProps.Enabled = Enabled;
                    _gallery.GalleryToolItemClick += PopupGalleryToolOnGalleryToolItemClick;
                    _gallery.AfterToolCloseup += GalleryOnAfterToolCloseup;

                    commandBar.Tools.Add(_gallery);
                }
                if (index != -1)
                {
                    nativeCommandBarItemCollection.Insert(index, _gallery);
                }
                else
                {
                    nativeCommandBarItemCollection.Add(_gallery);
                }
                
                // Items and groups are built only when a new tool is made; a reused tool keeps
                // the ones it already has.
                if (isNewTool)
                {
                    CreateItems();
                    CreateGroups();
                }
            }
        }

        private void CreateItems()
        {
            foreach (var action in _items)
            {
                CreateItem(action);
            }
        }

        /// <summary>
        /// The action's Id becomes the item key and the action itself goes in Tag for the click
        /// handler; the action's text serves as both title and tooltip.
        /// </summary>
        private void CreateItem(IAction action)
        {
            var item = _gallery.Items.Add(action.Id);
            item.Title = action.Text;
            item.ToolTipText = action.Text;
            item.Tag = action;
            item.Settings.Appearance.FontData.Bold = DefaultableBoolean.False;
        }

        /// <summary>
        /// Each group gets a filter with the same key that shows only that group, and then an
        /// all-groups filter is inserted at position 0 and selected. For example, groups A and B
        /// give filters in the order all (A, B), A, B. With no groups, only the empty all filter is
        /// made.
        /// </summary>
        private void CreateGroups()
        {
            foreach (var data in _groups)
            {
                var group = _gallery.Groups.Add(data.Id);
                group.Text = data.Text;
                // The entries are item keys, which CreateItem takes from the action ids.
                foreach (var item in data.Items)
                {
                    group.Items.Add(item);
                }
                GalleryToolItemGroupFilter filter = _gallery.GroupFilters.Add(data.Id);
                filter.Text = data.Text;
                filter.Groups.Add(data.Id);
            }

            GalleryToolItemGroupFilter all = _gallery.GroupFilters.Insert(0, allFilterId);
            all.Text = StringResources.CommandBarPopupGallery_AllFilter;

            foreach (var data in _groups)
            {
                all.Groups.Add(data.Id);
            }
            _gallery.SelectedGroupFilterKey = allFilterId;
        }

        /// <summary>
        /// Images are detached before the tool is disposed, and the field is cleared so the next
        /// Create builds a fresh tool.
        /// </summary>
        public override void Dispose()
        {
            if (_gallery != null)
            {
                if (_gallery.SharedProps.AppearancesLarge != null && _gallery.SharedProps.AppearancesLarge.Appearance.Image != null)
                {
                    _gallery.SharedProps.AppearancesLarge.Appearance.Image = null;
                }
                if (_gallery.SharedProps.AppearancesSmall != null && _gallery.SharedProps.AppearancesSmall.Appearance.Image != null)
                {
                    _gallery.SharedProps.AppearancesSmall.Appearance.Image = null;
                }
                _gallery.Dispose();
                _gallery = null;
            }
        }

        /// <summary>
        /// Items whose Tag is not an IAction are ignored.
        /// </summary>
        private static void PopupGalleryToolOnGalleryToolItemClick(object sender, GalleryToolItemEventArgs galleryToolItemEventArgs)
        {
            var action = galleryToolItemEventArgs.Item.Tag as IAction;
            if (action != null)
            {
                action.Execute();
            }
        }

        private void GalleryOnAfterToolCloseup(object sender, ToolDropdownEventArgs toolDropdownEventArgs)
        {
            RestoreRibbonItemsState();
        }

        /// <summary>
        /// Puts back the saved ribbon mode and the parent group's collapsing, then clears both
        /// saved values so a second call changes nothing.
        /// </summary>
        private void RestoreRibbonItemsState()
        {
            if (_ribbonMinimizedState.HasValue)
            {
                _gallery.ToolbarsManager.Ribbon.DisplayMode = _ribbonMinimizedState.Value;
            }
            if (_ribbonGroupCanCollapseState.HasValue)
            {
                var group = Parent as IgRibbonGroup;
                if (group != null && group.ControlCreated)
                {
                    group.CanCollapse = _ribbonGroupCanCollapseState.Value;
                }
            }
            _ribbonMinimizedState = null;
            _ribbonGroupCanCollapseState = null;
        }

        private void OnShow()
        {
            if (Showing != null)
            {
                Showing(this, null);
            }
        }
    }

    /// <summary>
    /// Holds a group's key, its caption and the keys of the items it contains, all set once in the
    /// constructor.
    /// </summary>
    internal class GroupData
    {
        public string Id { get; private set; }
        public string Text { get; private set; }
        public string[] Items { get; private set; }

        public GroupData(string id, string text, string[] items)
        {
            Id = id;
            Text = text;
            Items = items;
        }
    }
}
