/*
 * Shows an action that owns sub-actions as one Infragistics popup menu tool with a segmented
 * drop-down arrow: clicking the tool runs Execute, and opening the drop-down raises Showing. The
 * constructor turns each sub-action into a child command bar action, and OnItemAdded and
 * OnItemRemoved keep _commandBarActions in step with the children. Create builds the menu once,
 * registers it with the toolbars manager, points Tools at the menu's own tool list and places it.
 * Update then copies text, icon, tooltip, shortcut, enabled, visible and size state onto the menu.
 * Changes deferred in _propertiesToUpdate are applied when the command bars resume updates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    internal abstract class IgAbstractCommandBarActionMenu : IgCommandBar, ICommandBarAction, IRibbonCustomizationItem
    {
        /// <summary>
        /// Children that are actions, kept in the order they were added and maintained by
        /// OnItemAdded and OnItemRemoved.
        /// </summary>
        protected List<ICommandBarAction> _commandBarActions;
        /// <summary>
        /// Null until Create runs and again after Dispose; Update has no effect while it is null.
        /// </summary>
        protected PopupMenuTool _menu;
        /// <summary>
        /// Pending property flags, applied in one Update call and reset to None when the command
        /// bars resume updates.
        /// </summary>
        protected ActionProperties _propertiesToUpdate;
        private readonly ICommandBars _commandBars;
        private readonly IActionService _actionService;
        private bool _showText = true;
        private bool _showIcon = true;

        public event EventHandler Showing;
        public event EventHandler Executed;

        protected IgAbstractCommandBarActionMenu(
          IStudioWindow window,
          string id,
          IEnumerable<IAction> subActions,
          IActionService actionService,
          ICommandBars commandBars)
          : base(window, id)
        {
            // Created before the loop because OnItemAdded appends to it as children are added.
            _commandBarActions = new List<ICommandBarAction>();
            foreach (IAction subAction in subActions)
            {
                // Each child is built from the sub-action's id only; the IAction object itself is
                // not kept.
                ICommandBarAction commandBarAction = CreateCommandBarAction(subAction.Id);
                Add(commandBarAction);
            }
            _actionService = actionService;
            _commandBars = commandBars;
        }

        public bool ShowText
        {
            get
            {
                return _showText;
            }
            set
            {
                _showText = value;
                // Update does nothing before Create, so a value set early is applied by the
                // Update(All) call in Create.
                Update(ActionProperties.ShowText);
            }
        }

        public bool ShowIcon
        {
            get
            {
                return _showIcon;
            }
            set
            {
                _showIcon = value;
                // The Icon flag is used because Update handles icon and ShowText in one branch.
                Update(ActionProperties.Icon);
            }
        }

        public abstract void Execute();

        public virtual Icon Icon
        {
            get
            {
                return Action.Icon;
            }
            set
            {
                // The icon always comes from Action, so assigning it directly throws.
                throw new InvalidOperationException();
            }
        }

        public virtual bool Visible
        {
            get
            {
                return Action.Available;
            }
            set
            {
                // Visibility always comes from Action.Available, so assigning it directly throws.
                throw new InvalidOperationException();
            }
        }

        public ICommandBar Parent { get; set; }

        public abstract string Text { get; set; }

        public abstract bool Enabled { get; set; }

        public abstract IAction Action { get; }

        public virtual void Dispose()
        {
            // Nulling the field lets a later Create build a fresh menu instead of reusing the
            // disposed one.
            if (_menu != null)
            {
                _menu.Dispose();
                _menu = null;
            }
            foreach (ICommandBarItem commandBarItem in Items)
                commandBarItem.Dispose();
        }

        public virtual void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            var UltraToolbarsManager = (UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;
            // A second Create for a live menu skips this block, so handlers are not attached
            // twice; it only refreshes and places the existing tool.
            if (_menu == null || _menu.Disposed)
            {
                _menu = new PopupMenuTool(Id) { DropDownArrowStyle = DropDownArrowStyle.Segmented };
                _menu.ToolClick += _menu_ToolClick;
                _menu.BeforeToolDropdown += _menu_BeforeToolDropdown;
                UltraToolbarsManager.Tools.Add(_menu);
                // From here on, children go into the popup's own tool list rather than into the
                // bar that hosts the menu.
                Tools = _menu.Tools;
                // Parent must be set before Create, because its Id is read here.
                IgUtil.SetHoverBackgroundColor(_menu, null, Parent.Id);
                _commandBars.ResumingUpdates += CommandBars_ResumingUpdates;
            }
            // Applies every property to the menu before it is placed.
            Update(ActionProperties.All);
            // -1 means append at the end; any other value is an insert position.
            if (index != -1)
            {
                nativeCommandBarItemCollection.Insert(index, _menu);
            }
            else
            {
                nativeCommandBarItemCollection.Add(_menu);
            }

            UpdateCommandBar(true);
        }

        protected override void OnItemAdded(ICommandBarItem item, int index)
        {
            base.OnItemAdded(item, index);
            if (item is ICommandBarAction commandBarAction)
            {
                _commandBarActions.Add(commandBarAction);
            }
        }

        protected override void OnItemRemoved(ICommandBarItem item, int index)
        {
            base.OnItemRemoved(item, index);
            if (item is ICommandBarAction commandBarAction)
            {
                _commandBarActions.Remove(commandBarAction);
            }
        }

        protected virtual void OnExecuted()
        {
            Executed?.Invoke(this, EventArgs.Empty);
        }

        private void _menu_ToolClick(object sender, ToolClickEventArgs e)
        {
            Execute();
        }

        private void _menu_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // With no subscribers the drop-down opens without a refresh; with subscribers,
            // UpdateCommandBar(false) runs after them, so changes they make to the children show
            // in the list.
            if (Showing != null)
            {
                Showing(this, EventArgs.Empty);
                UpdateCommandBar(false);
            }
        }

        private void CommandBars_ResumingUpdates(object sender, EventArgs e)
        {
            // Skipping when None avoids a needless Update when nothing was deferred.
            if (_propertiesToUpdate != ActionProperties.None)
            {
                Update(_propertiesToUpdate);
                _propertiesToUpdate = ActionProperties.None;
            }
        }

        public virtual void Update(ActionProperties properties)
        {
            if (_menu != null)
            {
                // Each flag is tested with a bitwise AND, so All enables every branch, while Icon
                // alone touches only the image and display style.
                bool updateText = (properties & ActionProperties.Text) != ActionProperties.None;
                bool updateIcon = (properties & ActionProperties.Icon) != ActionProperties.None;
                bool updateToolTip = (properties & ActionProperties.ToolTip) != ActionProperties.None;
                bool updateShortcutKeys = (properties & ActionProperties.ShortcutKeys) != ActionProperties.None;
                bool updateShowText = (properties & ActionProperties.ShowText) != ActionProperties.None;
                bool updateEnabled = (properties & ActionProperties.Enabled) != ActionProperties.None;
                bool updateVisible = (properties & ActionProperties.Visible) != ActionProperties.None;
                bool updateSize = (properties & ActionProperties.Size) != ActionProperties.None;
                if (updateText)
                {
                    _menu.SharedProps.Caption = Text;
                }
                // Tooltip and shortcut are refreshed together because both are read from the
                // action service for this action.
                if (updateToolTip || updateShortcutKeys)
                {
                    _menu.SharedProps.ToolTipText = ShortcutUtil.GetTooltipText(_actionService, Action);
                    Keys primaryShortcut = _actionService.GetPrimaryShortcut(Action.Id);
                    // The shortcut is written only when it differs and is cleared to None when the
                    // action has no primary shortcut.
                    if (primaryShortcut != Keys.None)
                    {
                        Shortcut shortcutFromKeys = AbstractCommandBarAction.ConvertKeysToShortcut(primaryShortcut);
                        if (_menu.SharedProps.Shortcut != shortcutFromKeys)
                        {
                            _menu.SharedProps.Shortcut = shortcutFromKeys;
                        }
                    }
                    else if (_menu.SharedProps.Shortcut != Shortcut.None)
                    {
                        _menu.SharedProps.Shortcut = Shortcut.None;
                    }
                }
                if (updateIcon || updateShowText)
                {
                    // Hiding the icon is handled by treating it as missing. Example: with ShowIcon
                    // false and ShowText false, the else branch still sets TextOnlyAlways, so the
                    // caption stays visible.
                    Icon icon = ShowIcon ? Icon : null;
                    if (icon != null)
                    {
                        // Two bitmaps are made, 16 by 16 for small and 32 by 32 for large
                        // appearances; with ShowText false the image is shown alone, on toolbars
                        // only.
                        _menu.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(icon, 16, 16);
                        _menu.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(icon, 32, 32);
                        _menu.SharedProps.DisplayStyle = ShowText ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.ImageOnlyOnToolbars;
                    }
                    else
                    {
                        _menu.SharedProps.AppearancesSmall.Appearance.Image = null;
                        _menu.SharedProps.AppearancesLarge.Appearance.Image = null;
                        _menu.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                    }
                }
                if (updateEnabled)
                {
                    _menu.SharedProps.Enabled = Enabled;
                }
                if (updateVisible)
                {
                    // Uses Action.Available, the same source as the Visible getter.
                    _menu.SharedProps.Visible = Action.Available;
                }
                if (updateSize)
                {
                    // The cast goes by numeric value, so the Action.Size values must line up with
                    // RibbonToolSize.
                    _menu.InstanceProps.PreferredSizeOnRibbon = (RibbonToolSize)Action.Size;
                }

                // Large images are set only while the flag is true; the property has no setter
                // logic, so a change reaches the menu on the next Update call.
                if (UseLargeSubMenus)
                    _menu.Settings.UseLargeImages = UseLargeSubMenus ? DefaultableBoolean.True : DefaultableBoolean.Default;

                // Enabled is written on every call, whatever flags were passed.
                _menu.SharedProps.Enabled = Enabled;
            }
        }

        public virtual bool UseLargeSubMenus { get; set; }

        /// <summary>
        /// These explicit implementations forward to the inherited members, so the interface and
        /// the class share one value.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get
            {
                return base.CustomizationType;
            }
            set
            {
                CustomizationType = value;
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
