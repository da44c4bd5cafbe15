using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarActionWithPopup : AbstractCommandBarAction, ICommandBarActionWithPopup
    {
        private readonly IActionService _actionService;
        private readonly IActionWithPopup _actionWithPopup;
        private readonly ICommandBars _commandBars;
        private readonly IFunctionalityFilter _functionalityFilter;
        private PopupControlContainerTool _lazyPopupControlContainerTool;
        private ActionProperties _propertiesToUpdate;
        private UltraToolbarsManager _manager;
        
        public IgCommandBarActionWithPopup(IStudioWindow window, IActionWithPopup actionWithPopup)
            : base(window, actionWithPopup)
        {
            _actionService = window.ActionService;
            _actionWithPopup = actionWithPopup;
            _commandBars = window.CommandBars;
            _functionalityFilter = StudioPlatform.Studio.FunctionalityFilter;
        }
        
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            IgCommandBarItemCollection innnerNativeCommandBarItemCollection  = (IgCommandBarItemCollection)nativeCommandBarItemCollection;

            _manager = innnerNativeCommandBarItemCollection.Manager;

            // Only the first Create with a Parent builds or fetches the shared tool. Later calls
            // reuse the instance already held in _lazyPopupControlContainerTool.
            if (_lazyPopupControlContainerTool == null && Parent != null) // Not all toolbar implementations allow for a command bar item to be added to multiple command bars
            {
                // The manager keeps one shared tool per TypedId. Each command bar then gets its
                // own instance of it through InsertTool below.
                PopupControlContainerTool popupControlContainerTool;

                // Check if tool already exists on a different command bar
                if (_manager.Tools.Exists(TypedId))
                {
                    popupControlContainerTool = (PopupControlContainerTool)_manager.Tools[TypedId];
                }
                else
                {
                    // Only plain buttons get a popup tool. Any other style throws before anything
                    // is added to the manager.
                    if (Action.Style == ActionStyle.PushButton) // ToggleButton controls don't support popups? http://www.infragistics.com/community/forums/t/62600.aspx
                    {
                        popupControlContainerTool = new PopupControlContainerTool(TypedId);
                        // ToolClick is wired on the shared tool only once, when it is first
                        // created. A tool found in the manager keeps whatever handlers it already
                        // had.
                        popupControlContainerTool.ToolClick += _lazyPopupControlContainerTool_ToolClick;
                        // A null PopupControl leaves the tool with no control.
                        // Update(PopupControl) can assign one later.
                        popupControlContainerTool.Control = _actionWithPopup.PopupControl?.Control;
                        popupControlContainerTool.DropDownArrowStyle = DropDownArrowStyle.Segmented;
                    }
                    else
                    {
                        throw new NotImplementedException("Command bar actions with a popup do not support toggle buttons at this point.");
                    }

                    _manager.Tools.Add(popupControlContainerTool);
                }
            }

            // The instance is inserted and its handlers attached only when this collection lacks
            // the tool. Calling Create again for the same collection therefore adds no duplicate
            // subscriptions.
            if (innnerNativeCommandBarItemCollection.Tools.IndexOf(TypedId) == -1)
            {
                // The field now points at the instance in this collection, replacing any instance
                // from an earlier collection.
                _lazyPopupControlContainerTool = (PopupControlContainerTool)innnerNativeCommandBarItemCollection.Tools.InsertTool(index, TypedId);

                // The Tag lets code holding only the toolbar instance find this wrapper again.
                _lazyPopupControlContainerTool.InstanceProps.Tag = this;

                _lazyPopupControlContainerTool.BeforeToolDropdown += _lazyPopupControlContainerTool_BeforeToolDropdown;
                _lazyPopupControlContainerTool.AfterToolCloseup += _lazyPopupControlContainerTool_AfterToolCloseup;

                _commandBars.ResumingUpdates += CommandBars_ResumingUpdates;
                _actionService.ShortcutsChanged += ActionService_ShortcutsChanged;
            }

            // This runs on every Create. It does nothing while no instance exists, because Update
            // checks for null first.
            Update(ActionProperties.All);
        }

        /// <summary>
        /// This reacts only to this action's id and only while the instance is still owned by a
        /// toolbar.
        /// </summary>
        void ActionService_ShortcutsChanged(object sender, ActionInfoEventArgs e)
        {
            if (e.ActionInfo.Id == Id && _lazyPopupControlContainerTool != null && !_lazyPopupControlContainerTool.OwnerIsNull)
            {
                // While updates are suspended, the flag is kept in _propertiesToUpdate. It is
                // applied when CommandBars_ResumingUpdates fires.
                if (_commandBars.UpdatesSuspended)
                {
                    _propertiesToUpdate |= ActionProperties.Shortcut;
                }
                else
                {
                    Update(ActionProperties.Shortcut);
                }
            }
        }
        
        /// <summary>
        /// This applies every property change collected during suspension in one Update call.
        /// </summary>
        void CommandBars_ResumingUpdates(object sender, EventArgs e)
        {
            if (_propertiesToUpdate != ActionProperties.None)
            {
                Update(_propertiesToUpdate);

                // The set is cleared after applying, so the same changes are not applied again on
                // the next resume.
                _propertiesToUpdate = ActionProperties.None;
            }
        }
        
        /// <summary>
        /// Handlers are removed before the instance is disposed. The field is cleared so that
        /// ShowPopup, ClosePopup and Update become no-ops afterwards.
        /// </summary>
        public override void Dispose()
        {
            _commandBars.ResumingUpdates -= CommandBars_ResumingUpdates;
            _actionService.ShortcutsChanged -= ActionService_ShortcutsChanged;
            if (_lazyPopupControlContainerTool != null)
            {
                _lazyPopupControlContainerTool.BeforeToolDropdown -= _lazyPopupControlContainerTool_BeforeToolDropdown;
                _lazyPopupControlContainerTool.AfterToolCloseup -= _lazyPopupControlContainerTool_AfterToolCloseup;
                _lazyPopupControlContainerTool.Dispose();
                _lazyPopupControlContainerTool = null;
            }
        }

        /// <summary>
        /// This hides the base Action with the popup-typed view of the same object.
        /// </summary>
        public new IActionWithPopup Action => (IActionWithPopup)base.Action;

        public event EventHandler ShowingPopup;

        public event EventHandler PopupClosed;

        public void ShowPopup()
        {
            _lazyPopupControlContainerTool?.DropDown();
        }

        public void ClosePopup()
        {
            _lazyPopupControlContainerTool?.ClosePopup();
        }

        /// <summary>
        /// OnExecuted is raised even when ExecuteAction throws.
        /// </summary>
        public override void Execute()
        {
            try
            {
                _actionService.ExecuteAction(Action);
            }
            finally
            {
                OnExecuted();
            }
        }

        /// <summary>
        /// Each group below runs only when its ActionProperties flag is set. For example, Text |
        /// Icon touches only the caption, the images and the display style.
        /// </summary>
        public void Update(ActionProperties properties)
        {
            if (_lazyPopupControlContainerTool != null)
            {
                bool shouldUpdateCaption = (properties & ActionProperties.Text) != 0;
                bool shouldUpdateDisplayStyle = (properties & ActionProperties.ShowText) != 0;
                bool shouldUpdateDescription = (properties & ActionProperties.Description) != 0;
                bool shouldUpdateKeyboardShortcut = (properties & ActionProperties.Shortcut) != 0;
                bool shouldUpdateIcon = (properties & ActionProperties.Icon) != 0;
                bool shouldUpdateEnabled = (properties & ActionProperties.Enabled) != 0;
                bool shouldUpdateVisible = (properties & ActionProperties.Visible) != 0;
                bool shouldUpdatePopupControl = (properties & ActionProperties.PopupControl) != 0;
                bool shouldUpdateSize = (properties & ActionProperties.FixedSize) != 0;

                if (shouldUpdateCaption)
                {
                    // The instance caption uses the wrapper's Text. The shared caption further
                    // down uses Action.Text.
                    _lazyPopupControlContainerTool.InstanceProps.Caption = Text;
                }

                // FontColor
                if ((properties & ActionProperties.FontColor) != 0)
                {
                    _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.Appearance.ForeColor = Action.FontColor;
                    _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.HotTrackAppearance.ForeColor = Action.FontColor;
                    // An empty colour is first assigned and then reset, so the appearance returns
                    // to its inherited default instead of holding an explicit empty value.
                    if (Action.FontColor == Color.Empty)
                    {
                        _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.Appearance.ResetForeColor();
                        _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.HotTrackAppearance.ResetForeColor();
                    }
                }

                // BackgroundColor
                if ((properties & ActionProperties.BackgroundColor) != 0)
                {
                    _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.Appearance.BackColor = Action.BackgroundColor;
                    if (Action.BackgroundColor == Color.Empty)
                    {
                        _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.Appearance.ResetBackColor();
                    }
                }

                bool shouldUpdateHoverColor = (properties & ActionProperties.HoverBackgroundColor) != 0;
                if (shouldUpdateHoverColor)
                {
                    // This uses Parent.Id, so it expects Parent to be set whenever the hover
                    // colour flag arrives.
                    IgUtil.SetHoverBackgroundColor(_lazyPopupControlContainerTool, Action.HoverBackgroundColor, Parent.Id);
                }

                // Bold
                bool shouldUpdateBolded = (properties & ActionProperties.Bold) != 0;
                if (shouldUpdateBolded)
                {
                    _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.Appearance.FontData.Bold = Action.Bold
                                                                                                                 ? DefaultableBoolean.True
                                                                                                                 : DefaultableBoolean.False;
                }
                
                if (shouldUpdateCaption)
                {
                    _lazyPopupControlContainerTool.SharedProps.Caption = Action.Text;
                }

                if (shouldUpdateDisplayStyle)
                {
                    // If Icon is also in the flags, the icon block below runs later and overwrites
                    // this display style.
                    _lazyPopupControlContainerTool.InstanceProps.DisplayStyle = ShowText ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.ImageOnlyOnToolbars;
                }

                if (shouldUpdateDescription || shouldUpdateKeyboardShortcut)
                {
                    // The tooltip combines the description and the shortcut, so a change to either
                    // one rebuilds it.
                    _lazyPopupControlContainerTool.SharedProps.ToolTipText = ShortcutUtil.GetTooltipText(Window, Action);
                }

                if (shouldUpdateIcon)
                {
                    // When ShowIcon is false, this behaves like a missing icon: images are cleared
                    // and the display style is reset.
                    System.Drawing.Icon icon = ShowIcon ? Action.Icon : null;
                    if (icon != null)
                    {
                        // The small appearance gets a 16x16 bitmap and the large appearance a
                        // 32x32 one, both from the same icon.
                        _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(icon, 16, 16);
                        _lazyPopupControlContainerTool.InstanceProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(icon, 32, 32);
                        if (_lazyPopupControlContainerTool.OwnerIsMenu || ShowText)
                        {
                            _lazyPopupControlContainerTool.InstanceProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                        }
                        else
                        {
                            _lazyPopupControlContainerTool.InstanceProps.DisplayStyle = ToolDisplayStyle.TextOnlyInMenus;
                        }

                    }
                    else
                    {
                        _lazyPopupControlContainerTool.InstanceProps.AppearancesSmall.Appearance.Image = null;
                        _lazyPopupControlContainerTool.InstanceProps.AppearancesLarge.Appearance.Image = null;
                        _lazyPopupControlContainerTool.InstanceProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnToolbars;
                    }
                }

                if (shouldUpdateEnabled)
                {
                    _lazyPopupControlContainerTool.SharedProps.Enabled = Action.Enabled;
                }

                if (shouldUpdateVisible)
                {
                    // Shared visibility comes from the functionality filter, which affects every
                    // instance. Instance visibility follows this wrapper's Visible flag.
                    _lazyPopupControlContainerTool.SharedProps.Visible = _functionalityFilter.IsActionAvailable(Action);
                    _lazyPopupControlContainerTool.InstanceProps.Visible = Visible ? DefaultableBoolean.True : DefaultableBoolean.False;
                }

                if (shouldUpdatePopupControl)
                {
                    _lazyPopupControlContainerTool.Control = Action.PopupControl?.Control;
                }

                // The keyboard shortcut is written only when the owner is a menu. Toolbar
                // instances show the shortcut only through the tooltip.
                if (_lazyPopupControlContainerTool.OwnerIsMenu)
                {
                    if (shouldUpdateKeyboardShortcut)
                    {
                        Keys keyboardShortcut = _actionService.GetPrimaryShortcut(Action.Id);
                        if (keyboardShortcut != Keys.None)
                        {
                            Shortcut newShortCut = ConvertKeysToShortcut(keyboardShortcut);
                            // The shortcut is assigned only when it differs from the current
                            // value, so unchanged values cause no reassignment.
                            if (_lazyPopupControlContainerTool.SharedProps.Shortcut != newShortCut)
                            {
                                _lazyPopupControlContainerTool.SharedProps.Shortcut = newShortCut;
                            }
                        }
                        else
                        {
                            if (_lazyPopupControlContainerTool.SharedProps.Shortcut != Shortcut.None)
                            {
                                _lazyPopupControlContainerTool.SharedProps.Shortcut = Shortcut.None;
                            }
                        }
                    }
                }
                
                if (shouldUpdateSize)
                {
                    // The size applies only to the ribbon's preferred size for this instance.
                    _lazyPopupControlContainerTool.InstanceProps.PreferredSizeOnRibbon = (RibbonToolSize)Action.Size;
                }
            }
        }
        
        protected override void OnShowTextChanged()
        {
            base.OnShowTextChanged();

            // Changes are ignored while no instance exists or the instance has no owner.
            if (_lazyPopupControlContainerTool != null && !_lazyPopupControlContainerTool.OwnerIsNull)
            {
                Update(ActionProperties.ShowText);
            }
        }

        protected override void OnTextChanged()
        {
            base.OnTextChanged();

            if (_lazyPopupControlContainerTool != null && !_lazyPopupControlContainerTool.OwnerIsNull)
            {
                Update(ActionProperties.Text);
            }
        }

        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();

            if (_lazyPopupControlContainerTool != null && !_lazyPopupControlContainerTool.OwnerIsNull)
            {
                Update(ActionProperties.Visible);
            }
        }

        /// <summary>
        /// Unlike the text, visibility and show-text hooks, this path honours suspended updates and
        /// queues the flags.
        /// </summary>
        protected override void OnActionPropertyChanged(ActionPropertyChangedEventArgs e)
        {
            if (_lazyPopupControlContainerTool != null && !_lazyPopupControlContainerTool.OwnerIsNull)
            {
                if (_commandBars.UpdatesSuspended)
                {
                    _propertiesToUpdate |= e.Properties;
                }
                else
                {
                    Update(e.Properties);
                }
            }
        }

        private void PopupControl_RequestClosePopup(object sender, EventArgs e)
        {
            ClosePopup();
        }

        private void _lazyPopupControlContainerTool_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // The action is told first, then RequestClosePopup is subscribed, and only then are
            // external listeners notified.
            Action?.OnShowingPopup();

            if (Action?.PopupControl != null)
            {
                // This handler stays attached only while the popup is open. AfterToolCloseup
                // removes it, so repeated openings do not stack subscriptions.
                Action.PopupControl.RequestClosePopup += PopupControl_RequestClosePopup;
            }

            ShowingPopup?.Invoke(this, EventArgs.Empty);
        }
        
        private void _lazyPopupControlContainerTool_ToolClick(object sender, ToolClickEventArgs e)
        {
            Execute();
        }

        private void _lazyPopupControlContainerTool_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            // Cleanup is skipped when Action is null, but PopupClosed is still raised.
            if (Action != null)
            {
                if (Action.PopupControl != null)
                {
                    Action.PopupControl.RequestClosePopup -= PopupControl_RequestClosePopup;
                }
                Action?.OnPopupClosed();
            }

            PopupClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
