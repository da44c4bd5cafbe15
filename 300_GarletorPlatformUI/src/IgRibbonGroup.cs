/*
 * Wraps an Infragistics RibbonGroup as a platform command bar. Property setters store values in
 * fields and mark this bar and its parent for update, and UpdateCommandBar later copies them onto
 * the native group. Create builds the native group the first time it is called while the group is
 * visible and has a parent. It places the group in the tab, adds an optional dialog-box launcher
 * button for the context action, and forces an update. As items are added, saved
 * ribbon-customization settings set each item's visibility and custom flag, and the item at index
 * 0 supplies the group's collapsed image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI.Ribbon_Customization;
using RibbonGroupLocation = Garletor.Desktop.Platform.CommandBars.Extensions.RibbonGroupLocationAttribute;

namespace Garletor.Platform.UI
{
    class IgRibbonGroup : IgCommandBar, IRibbonGroup, IRibbonCustomizationItem
    {
        private string _text;
        private LayoutDirection _layoutDirection;
        private LayoutAlignment _layoutAlignment;
        private bool _visible = true;

        private Bitmap _image;
        private RibbonGroup _group;
        /// <summary>
        /// Optional action; when set, Create adds a launcher button whose click runs Execute on it,
        /// and the button's enabled state follows the action's.
        /// </summary>
        private readonly ICommandBarAction _contextAction;
        public bool Enabled { get; set; } = true;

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

        /// <summary>
        /// Used as the prefix of the customization path in OnBeforeItemAdded and as the target of
        /// update propagation; Create does nothing while it is null.
        /// </summary>
        public ICommandBar Parent { get; set; }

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

        /// <summary>
        /// Reports true only when the flag is set and at least one item is visible and is not a
        /// separator, so a group holding only separators or hidden items counts as hidden and
        /// Create skips it.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (_visible)
                {
                    return Items.Any(item => item.Visible && !Garletor.Desktop.Platform.Implementation.CommandBars.AbstractCommandBar.IsCommandBarSeparator(item));
                }
                return false;
            }

            set
            {
                _visible = value;
                MarkUpdateRequired();
            }
        }

        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {

            ButtonTool contextActionButtonTool;
            // A hidden or unparented group gets no native control; a later Create call after that
            // changes will build it.
            if (Visible && Parent != null)
            {
                // Assumes the collection's native bar is a RibbonTab, which is what
                // IgRibbonGroupItemCollection returns.
                RibbonTab tab = (RibbonTab)nativeCommandBarItemCollection.NativeCommandBar;
                // A new native group is built when none exists yet or the previous one was
                // disposed; Tag links the native group back to this wrapper.
                if (_group == null || _group.Disposed)
                {
                    _group = new RibbonGroup(Id, Text)
                    {
                        Tag = this
                    };
                    //clamp index to the number of groups
                    if (index >= 0 && index < tab.Groups.Count)
                    {
                        tab.Groups.Insert(index, _group);
                    }
                    else
                    {
                        tab.Groups.Add(_group);
                    }
                    // Later tools go into the new native group's tool collection.
                    Tools = _group.Tools;

                    // The launcher button is registered with the toolbars manager and linked to
                    // the group through DialogBoxLauncherKey, which matches on the action's Id.
                    if (_contextAction != null)
                    {
                        contextActionButtonTool = new ButtonTool(_contextAction.Id);
                        contextActionButtonTool.SharedProps.Caption = _contextAction.Text;
                        contextActionButtonTool.ToolClick += ContextActionButtonToolToolClick;
                        _contextAction.Action.PropertyChanged += (sender, args) =>
                        {
                            contextActionButtonTool.SharedProps.Enabled = _contextAction.Action.Enabled;
                        };
                        _group.Ribbon.ToolbarsManager.Tools.Add(contextActionButtonTool);
                        _group.DialogBoxLauncherKey = _contextAction.Id;
                    }
                }
                else if (_group.Tab != null && _group.Tab != tab)
                {
                    // A group still attached to another tab is detached so it can be added to this
                    // one below.
                    _group.Tab.Groups.Remove(_group);
                }
                // Contains matches by key; when the collection wraps this same tab's Groups, a
                // group created above is already present and is not added twice.
                if (!nativeCommandBarItemCollection.Contains(_group))
                {
                    if (index != -1)
                    {
                        nativeCommandBarItemCollection.Insert(index, _group);
                    }
                    else
                    {
                        nativeCommandBarItemCollection.Add(_group);
                    }
                }

                // Forced so that the stored text, layout and image are applied whether or not an
                // update was flagged.
                UpdateCommandBar(true);
            }
        }

        /// <summary>
        /// Native properties are written only when a group exists and an update is flagged or
        /// forced; the base update always runs.
        /// </summary>
        public override void UpdateCommandBar(bool force)
        {
            if (_group != null && UpdateRequired | force)
            {
                _group.LayoutDirection = LayoutDirection;
                _group.LayoutAlignment = LayoutAlignment;
                // A null image leaves any image already on the group unchanged.
                if (_image != null)
                {
                    _group.Settings.CollapsedAppearance.Image = _image;
                }

                // Empty or null text keeps the group's current caption, and an unchanged caption
                // is not rewritten.
                if (!string.IsNullOrEmpty(_text) && _group.Caption != _text)
                {
                    _group.Caption = _text;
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
        /// Also flags the parent, so the tab holding this group is refreshed too.
        /// </summary>
        public override void MarkUpdateRequired()
        {
            base.MarkUpdateRequired();
            Parent?.MarkUpdateRequired();
        }

        /// <summary>
        /// True as soon as a native group object has been assigned.
        /// </summary>
        public bool ControlCreated
        {
            get { return _group != null; }
        }

        /// <summary>
        /// Reads false before the native group exists. Setting it then has no effect because the
        /// value is not stored.
        /// </summary>
        public bool CanCollapse
        {
            get
            {
                return _group != null && _group.Settings != null && _group.Settings.CanCollapse == Infragistics.Win.DefaultableBoolean.True;
            }
            set
            {
                if (_group != null && _group.Settings != null)
                {
                    _group.Settings.CanCollapse = value ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Finds this item's saved locations in "Ribbon.Actions.Locations" and keeps those whose
        /// path is "parentId/groupId", or just the group id when there is no parent; for parent
        /// "Home" and group "Clipboard" the path is "Home/Clipboard". The first match decides:
        /// DeleteItem hides the item, InsertItem shows it, and its IsCustomItem is copied. A first
        /// match without a customization type, or no match for this path, changes nothing. An item
        /// with no saved locations is marked not custom.
        /// </summary>
        protected override void OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            RibbonCustomizationActionsSettingsGroup ribbonActionSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationActionsSettingsGroup>("Ribbon.Actions.Locations");
            if (ribbonActionSettings != null)
            {
                List<RibbonGroupLocation> actionItems = ribbonActionSettings.GetSetting(item.Id);
                if (actionItems != null && actionItems.Any())
                {
                    string path = Parent == null ? Id : $"{Parent.Id}/{Id}";

                    var retrievedItems = actionItems.Where(actionItem => actionItem.Path == path);
                    if (retrievedItems.Any())
                    {
                        if (retrievedItems.First().CustomizationType.HasValue)
                        {
                            RibbonGroupLocation currentItem = retrievedItems.First();
                            if (currentItem.CustomizationType.HasValue)
                            {
                                if (currentItem.CustomizationType.Value == Garletor.Platform.Interfaces.CommandBars.CustomizationType.DeleteItem)
                                {
                                    item.SetVisibility(false);
                                }
                                else if (currentItem.CustomizationType.Value == Garletor.Platform.Interfaces.CommandBars.CustomizationType.InsertItem)
                                {
                                    item.SetVisibility(true);
                                }
                            }

                            item.IsCustomItem = currentItem.IsCustomItem;
                        }
                    }
                }
                else
                {
                    item.IsCustomItem = false;
                }
            }

        }
        /// <summary>
        /// Only the item added at index 0 supplies the collapsed image. For an action, the image is
        /// the action's icon, or null if it has none. For a menu, the image is replaced only when
        /// the menu has an icon. Other item kinds keep the previous image.
        /// </summary>
        protected override void OnItemAdded(ICommandBarItem item, int index)
        {
            base.OnItemAdded(item, index);
            // Take the image from the first button in the group.
            if (index == 0)
            {

                ICommandBarItem itemToCheck = item.GetItem();
                ICommandBarAction ribbonCommand = itemToCheck as ICommandBarAction;
                if (ribbonCommand != null)
                {
                    _image = ribbonCommand.Action != null &&
                                    ribbonCommand.Action.Icon != null ? IconUtil.IconToBitmap(ribbonCommand.Action.Icon) : null;
                }
                else
                {
                    IMenu menuCommand = itemToCheck as IMenu;
                    if (menuCommand != null)
                    {
                        if (menuCommand.Icon != null)
                        {
                            _image = IconUtil.IconToBitmap(menuCommand.Icon);
                        }
                    }
                }

                // Flags an update so the next UpdateCommandBar applies the new image.
                MarkUpdateRequired();
            }
        }

        /// <summary>
        /// Explicit interface members that forward to the base class's CustomizationType and
        /// IsCustomItem.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType 
        { 
            get { return CustomizationType; }
            set { base.CustomizationType = value; }
        }
        bool? IRibbonCustomizationItem.IsCustomItem 
        {
            get { return IsCustomItem; }
            set { base.IsCustomItem = value; }
        }
    }
}
