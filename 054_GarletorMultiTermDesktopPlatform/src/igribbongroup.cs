/*
 * Builds one ribbon group on an Infragistics ribbon tab and keeps it in step with the group's
 * command-bar items. The constructors only record the id, caption and an optional context action.
 * The native RibbonGroup is built later, when Create is called with a collection that wraps a
 * RibbonTab. Create routes the inherited Tools to the group's own tools. It can add a
 * dialog-launcher button for the context action, and it can move an existing group onto a new tab.
 * Property setters flag this group and its parent for update, and UpdateCommandBar then copies
 * layout and the collapsed icon onto the native group. Adding items consults saved ribbon
 * customization settings to decide each item's visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infragistics.Win.UltraWinToolbars;

using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Group-level command bar whose native RibbonGroup stays null until Create runs.
    /// </summary>
    internal class IgRibbonGroup : IgCommandBar, IRibbonGroup
    {
        private string _text;

        private LayoutDirection _layoutDirection;
        private LayoutAlignment _layoutAlignment;
        private System.Drawing.Bitmap _image;

        private bool _visible = true;
        private bool _enabled = true;

        /// <summary>
        /// Native group; it is rebuilt in Create when it is null or disposed.
        /// </summary>
        private RibbonGroup _group;

        /// <summary>
        /// Optional action shown through the group's dialog-box launcher; it is set only by the
        /// second constructor.
        /// </summary>
        private readonly ICommandBarAction _contextAction;

        public IgRibbonGroup(IStudioWindow window, string id, string text)
            : base(window, id)
        {
            _text = text;
        }

        public IgRibbonGroup(IStudioWindow window, string id, string text, ICommandBarAction contextAction)
            : this(window, id, text)
        {
            _contextAction = contextAction;
        }

        public ICommandBar Parent { get; set; }

        public bool IsDynamic
        {
            get { return false; }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                MarkUpdateRequired();
            }
        }

        public LayoutDirection LayoutDirection
        {
            get { return _layoutDirection; }
            set
            {
                _layoutDirection = value;
                MarkUpdateRequired();
            }
        }

        public LayoutAlignment LayoutAlignment
        {
            get { return _layoutAlignment; }
            set
            {
                _layoutAlignment = value;
                MarkUpdateRequired();
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
            }
        }

        public bool Visible
        {
            get 
            {
                if (!_visible)
                {
                    return false;
                }

                // Not visible if all items in group not visible
                List<ICommandBarItem> actualItems = GetActualItems();
                // A group that holds only separators, or only hidden items, counts as hidden, so
                // Create will not build it.
                return actualItems.Any(item => item.Visible && !AbstractCommandBar.IsCommandBarSeparator(item));
            }
            set 
            {
                _visible = value;
                MarkUpdateRequired();
            }
        }

        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Nothing is built while the group is hidden or has no parent tab.
            if (Visible && Parent != null)
            {
                // The collection must wrap a RibbonTab, as IgRibbonGroupItemCollection does; any
                // other native bar makes this cast throw.
                var tab = (RibbonTab)nativeCommandBarItemCollection.NativeCommandBar;
                
                if ((_group == null) || _group.Disposed)
                {
                    // Tag points back to this wrapper so code holding the native group can reach
                    // it.
                    _group = new RibbonGroup(Id, Text) { Tag = this };

                    // An index outside 0..Count-1, including -1, appends the group at the end.
                    if (index >= 0 && index < tab.Groups.Count)
                    {
                        tab.Groups.Insert(index, _group);
                    }
                    else
                    {
                        tab.Groups.Add(_group);
                    }

                    // From here on, items added through the base class go into this group's native
                    // tool collection.
                    Tools = _group.Tools;

                    if (_contextAction != null)
                    {
                        // The button is keyed by the action id, so DialogBoxLauncherKey below
                        // links the group's launcher to it.
                        var contextActionButtonTool = new ButtonTool(_contextAction.Id);
                        contextActionButtonTool.SharedProps.Caption = _contextAction.Text;

                        contextActionButtonTool.ToolClick += ContextActionButtonToolToolClick;

                        // Keeps the launcher button's enabled state matching the action on every
                        // property change of the action.
                        _contextAction.Action.PropertyChanged += (sender, args) => contextActionButtonTool.SharedProps.Enabled = _contextAction.Action.Enabled;

                        _group.Ribbon.ToolbarsManager.Tools.Add(contextActionButtonTool);
                        _group.DialogBoxLauncherKey = _contextAction.Id;
                    }

                    // Runs once for each newly built native group, before the forced update below.
                    OnGroupCreated(_group);
                }
                else
                {
                    // Switching between tabs and a group can only exists on one tab
                    if ((_group.Tab != null) && (_group.Tab != tab))
                    {
                        // A group that already exists is detached from its old tab before the
                        // membership check below adds it to the new one.
                        _group.Tab.Groups.Remove(_group);
                    }
                }

                // Membership is checked by key. A newly built group is already in tab.Groups,
                // which the collection wraps, so this step mainly serves groups moved from another
                // tab.
                if (!nativeCommandBarItemCollection.Contains(_group))
                {
                    if(index != -1)
                        nativeCommandBarItemCollection.Insert(index, _group);
                    else
                        nativeCommandBarItemCollection.Add(_group);
                }

                // Forcing the update pushes layout and icon even when nothing was flagged.
                UpdateCommandBar(true);
            }
        }

        public override void UpdateCommandBar(bool force)
        {
            // Native properties are copied only after creation, and only when flagged or forced.
            // The base update runs either way.
            if ((_group != null) && (UpdateRequired || force))
            {
                _group.LayoutDirection = LayoutDirection;
                _group.LayoutAlignment = LayoutAlignment;

                // Update group icon if it has been set
                if (_image != null)
                {
                    _group.Settings.CollapsedAppearance.Image = _image;
                }
            }

            base.UpdateCommandBar(force);
        }

        private void ContextActionButtonToolToolClick(object sender, ToolClickEventArgs e)
        {
            _contextAction.Execute();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Also flags the parent, so a change to this group causes its tab to refresh too.
        /// </summary>
        public override void MarkUpdateRequired()
        {
            base.MarkUpdateRequired();

            if (Parent != null)
            {
                Parent.MarkUpdateRequired();
            }
        }

        /// <summary>
        /// Extension point for subclasses. It receives the newly built native group.
        /// </summary>
        protected internal virtual void OnGroupCreated(RibbonGroup tab)
        {
        }

        #region IRibbonGroup

        /// <summary>
        /// True once Create has built a native group.
        /// </summary>
        public bool ControlCreated { get { return _group != null; } }

        public bool CanCollapse
        {
            // Reports false before creation. The setter does nothing until then, so a value set
            // earlier is not kept.
            get { return _group != null && _group.Settings != null && _group.Settings.CanCollapse == Infragistics.Win.DefaultableBoolean.True; }
            set
            {
                if (_group != null && _group.Settings != null)
                {
                    _group.Settings.CanCollapse = value ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
                }
            }
        }

        protected override bool OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            //Customization
            RibbonCustomizationActionsSettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
            if (group != null)
            {
                List<RibbonGroupLocationAttribute> groupInfo = group.GetSetting(item.Id);

                if (groupInfo != null
                    && groupInfo.Any())
                {
                    // Entries are matched by the path "parent/group", or by the bare group id when
                    // there is no parent. For example, parent "Home" and group "Clipboard" give
                    // "Home/Clipboard".
                    string path = Parent == null ? Id : (Parent.Id + "/" + Id);
                    var actionInfo = groupInfo.Where(actionItem => actionItem.Path == path);

                    if (actionInfo.Any())
                    {
                        // Only the first matching entry counts, and only if it has a customization
                        // type. If entries exist but none match this path, visibility and
                        // IsCustomItem are not changed.
                        if (actionInfo.First().CustomizationType.HasValue)
                        {
                            RibbonGroupLocationAttribute p = actionInfo.First();
                            if (p.CustomizationType.HasValue)
                            {
                                RibbonGroupLocationAttribute r = p;
                                if (r.CustomizationType.HasValue)
                                {
                                    // Remove hides the item and Add shows it. Any other type keeps
                                    // the item's current visibility.
                                    if (r.CustomizationType.Value == CommandBars.CustomizationType.Remove)
                                    {
                                        item.SetVisibility(false);

                                    }
                                    else if (r.CustomizationType.Value == CommandBars.CustomizationType.Add)
                                    {
                                        item.SetVisibility(true);
                                    }
                                }
                            }
                            item.IsCustomItem = actionInfo.First().IsCustomItem;
                        }
                    }
                }
                else
                {
                    // An item with no saved entries is treated as built-in.
                    item.IsCustomItem = false;
                }
            }
            return base.OnBeforeItemAdded(item, index);
        }
        protected override void OnItemAdded(ICommandBarItem item, int index)
        {
            base.OnItemAdded(item, index);

            // Only the item at position 0 supplies the group's collapsed icon.
            if (index == 0)
            {
                ICommandBarItem actualItem = item.GetItem();

                // Set group icon?
                ICommandBarAction action = actualItem as ICommandBarAction;
                if (action != null)
                {
                    // For an action, a missing icon clears any earlier image. A menu without an
                    // icon leaves the earlier image in place.
                    _image = ((action.Action != null) && (action.Action.Icon != null) ? action.Action.Icon.IconToBitmap() : null);
                }
                else
                {
                    IMenu menu = actualItem as IMenu;
                    if (menu != null && menu.Icon != null) _image = menu.Icon.IconToBitmap();
                }

                // Update command bar
                MarkUpdateRequired();
            }
        }

        /// <summary>
        /// The explicit interface members forward to the base class's customization state.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get { return base.CustomizationType; }
            set { base.CustomizationType = value; }
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get { return base.IsCustomItem; }
            set { base.IsCustomItem = value; }
        }


        #endregion
    }
}
