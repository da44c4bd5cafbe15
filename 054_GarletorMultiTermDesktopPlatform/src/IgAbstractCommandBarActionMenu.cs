/*
 * Shows an action as a drop-down popup menu tool in an Infragistics toolbars manager, with one
 * child command bar action built for each sub-action. Create builds the PopupMenuTool once and
 * registers it with the manager. It then points the inherited Tools collection at the menu's own
 * tools, so the base UpdateCommandBar fills the drop-down with the children, and pushes every
 * property before inserting the menu. Update copies the chosen ActionProperties flags onto the
 * tool, and flags held in _propertiesToUpdate are applied when the window's command bars resume
 * updates. A click runs Execute, and opening the drop-down raises Showing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal abstract class IgAbstractCommandBarActionMenu : IgCommandBar, ICommandBarAction, IRibbonCustomizationItem
    {
        /// <summary>
        /// Holds only those child items that are ICommandBarAction; OnItemAdded and OnItemRemoved
        /// keep it in step with the base item collection.
        /// </summary>
        protected List<ICommandBarAction> _commandBarActions;
        protected PopupMenuTool _menu;
        /// <summary>
        /// Flags waiting for the command bars to resume updates; CommandBars_ResumingUpdates
        /// applies them and resets this to None.
        /// </summary>
        protected ActionProperties _propertiesToUpdate;
        private bool _showText = true;
        private bool _showIcon = true;

        protected IgAbstractCommandBarActionMenu(IStudioWindow window, string id, IEnumerable<IAction> subActions)
            : base(window, id)
        {
            // The list is created before the loop below adds the sub-actions.
            _commandBarActions = new List<ICommandBarAction>();
            // Each sub-action is turned into a command bar action by its Id alone, and the results
            // keep the order of subActions.
            foreach (var subCommandBarAction in subActions.Select(subAction => CreateCommandBarAction(subAction.Id)))
            {
                Add(subCommandBarAction);
            }
        }

        public bool ShowText
        {
            get { return _showText; }
            set
            {
                _showText = value;
                // ShowText decides between ImageAndText and ImageOnlyOnRibbon when an icon is
                // shown; before Create, _menu is null and Update does nothing.
                Update(ActionProperties.DisplayStyle);
            }
        }

        public bool ShowIcon
        {
            get { return _showIcon; }
            set
            {
                _showIcon = value;
                Update(ActionProperties.Icon);
            }
        }

        public virtual Icon Icon
        {
            get { return Action.Icon; }
            // Icon and Visible are read from Action; setting either throws
            // InvalidOperationException.
            set { throw new InvalidOperationException(); }
        }

        public virtual bool Visible
        {
            get { return Action.Available; }
            set { throw new InvalidOperationException(); }
        }

        public ICommandBar Parent { get; set; }

        public abstract void Execute();

        public abstract string Text { get; set; }

        public abstract bool Enabled { get; set; }

        public event EventHandler Showing;

        public virtual void Dispose()
        {
            if (_menu != null)
            {
                _menu.Dispose();
                _menu = null;
            }

            // Children are disposed after the menu tool, taken from GetActualItems.
            var actualItems = GetActualItems();
            foreach (var item in actualItems)
            {
                item.Dispose();
            }
        }

        public abstract IAction Action { get; }

        public virtual void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            var toolbarManager = (UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;

            // A new tool is built only when none exists or the previous one was disposed, so
            // repeated Create calls reuse one tool and attach the handlers once per tool.
            if (_menu == null || _menu.Disposed)
            {
                _menu = new PopupMenuTool(Id);
                _menu.DropDownArrowStyle = DropDownArrowStyle.Standard;
                _menu.ToolClick += _menu_ToolClick;
                _menu.BeforeToolDropdown += _menu_BeforeToolDropdown;

                toolbarManager.Tools.Add(_menu);
                // The Tools setter builds an item collection over the menu's tools, so child items
                // are created inside the drop-down rather than on the parent bar.
                Tools = _menu.Tools;

                // Parent must be set before Create, because Parent.Id is read here.
                IgUtil.SetHoverBackgroundColor(_menu, null, Parent.Id);

                Window.CommandBars.ResumingUpdates += CommandBars_ResumingUpdates;
            }

            // The tool gets its caption, images, tooltip and state before it is placed in the
            // collection.
            Update(ActionProperties.All);

            // An index of -1 means append at the end.
            if (index != -1)
            {
                nativeCommandBarItemCollection.Insert(index, _menu);
            }
            else
            {
                nativeCommandBarItemCollection.Add(_menu);
            }

            // Passing true rebuilds the children even when no update is flagged as required.
            UpdateCommandBar(true);
        }

        protected override void OnItemAdded(ICommandBarItem item, int index)
        {
            base.OnItemAdded(item, index);

            var commandBarAction = item as ICommandBarAction;
            if (commandBarAction != null)
            {
                _commandBarActions.Add(commandBarAction);
            }
        }

        protected override void OnItemRemoved(ICommandBarItem item, int index)
        {
            base.OnItemRemoved(item, index);

            var commandBarAction = item as ICommandBarAction;
            if (commandBarAction != null)
            {
                _commandBarActions.Remove(commandBarAction);
            }
        }

        protected virtual void OnExecuted()
        {
            if (Executed != null)
            {
                Executed(this, System.EventArgs.Empty);
            }
        }

        private void _menu_ToolClick(object sender, ToolClickEventArgs e)
        {
            Execute();
        }

        private void _menu_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // The children are refreshed only when Showing has a handler; without one, the
            // drop-down opens as it was last built.
            if (Showing != null)
            {
                Showing(this, System.EventArgs.Empty);

                UpdateCommandBar(false);
            }
        }

        private void CommandBars_ResumingUpdates(object sender, System.EventArgs e)
        {
            // For example, with Caption and Enabled pending, one Update call applies both and the
            // field goes back to None.
            if (_propertiesToUpdate != ActionProperties.None)
            {
                Update(_propertiesToUpdate);
                _propertiesToUpdate = ActionProperties.None;
            }
        }

        protected virtual void Update(ActionProperties properties)
        {
            if (_menu != null)
            {
                // Each flag is tested by bitwise AND, so Update(ActionProperties.Icon) touches
                // only the image and display style (plus the enabled state below).
                bool caption = (properties & ActionProperties.Caption) != 0;
                bool showIcon = (properties & ActionProperties.DisplayStyle) != 0;
                bool toolTip = (properties & ActionProperties.ToolTip) != 0;
                bool keys = (properties & ActionProperties.KeyGesture) != 0;
                bool icon = (properties & ActionProperties.Icon) != 0;
                bool enabled = (properties & ActionProperties.Enabled) != 0;
                bool available = (properties & ActionProperties.Available) != 0;
                bool size = (properties & ActionProperties.Size) != 0;

                if (caption)
                {
                    _menu.SharedProps.Caption = Text;
                }

                // The tooltip is rebuilt from Window and Action when either the tooltip or the key
                // gesture changes.
                if (toolTip || keys)
                {
                    _menu.SharedProps.ToolTipText = ShortcutUtil.GetTooltipText(Window, Action);
                }

                if (icon || showIcon)
                {
                    // With ShowIcon false, the code takes the same path as a missing icon: the
                    // images are cleared and the style is TextOnlyAlways.
                    Icon menuIcon = ShowIcon ? Icon : null;

                    if (menuIcon != null)
                    {
                        // The icon is converted to a 16×16 bitmap for small appearances and a
                        // 32×32 one for large ones.
                        _menu.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(menuIcon, 16, 16);
                        _menu.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(menuIcon, 32, 32);

                        _menu.SharedProps.DisplayStyle = ShowText ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.ImageOnlyOnRibbon;
                    }
                    else
                    {
                        _menu.SharedProps.AppearancesSmall.Appearance.Image = null;
                        _menu.SharedProps.AppearancesLarge.Appearance.Image = null;

                        _menu.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                    }
                }

                if (enabled)
                {
                    _menu.SharedProps.Enabled = Enabled;
                }

                if (available)
                {
                    _menu.SharedProps.Visible = Action.Available;
                }

                if (size)
                {
                    // The cast relies on Action.Size values matching RibbonToolSize.
                    _menu.InstanceProps.PreferredSizeOnRibbon = (RibbonToolSize)Action.Size;
                }

                if (UseLargeSubMenus)
                {
                    _menu.Settings.UseLargeImages = UseLargeSubMenus
                        ? Infragistics.Win.DefaultableBoolean.True
                        : Infragistics.Win.DefaultableBoolean.Default;
                }
                // The enabled state is copied on every Update call, whatever flags were passed.
                _menu.SharedProps.Enabled = Enabled;
            }
        }

        public virtual bool UseLargeSubMenus { get; set; }
        #region Events

        public event EventHandler Executed;

        #endregion Events

        #region IRibbonCustomizationItem Members
        /// <summary>
        /// These explicit interface members pass straight through to the base class properties.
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
