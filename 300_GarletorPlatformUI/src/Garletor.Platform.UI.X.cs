/*
 * Wraps Infragistics toolbar tools as platform command-bar items. A search combo box shows a grey
 * italic hint while empty and idle, maximizes the ribbon and pins its group while focused, and
 * raises Search on Enter. An empty separator item sits in item lists. A context menu builds its
 * own PopupMenuTool, registers it with the toolbars manager, and pops it up on request or through
 * a handler on a source control. A menu lazily builds a PopupMenuTool in Create and reuses it.
 * Both menus refresh their command bar around a Showing event before displaying.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using Timer = System.Windows.Forms.Timer;

namespace Garletor.Platform.UI
{

    #region GroupData class

    /// <summary>
    /// Values are fixed at construction because the setters are private; Items keeps the reference
    /// it was given.
    /// </summary>
    internal class GroupData
    {
        public string Id { get; private set; }
		public string Text { get; private set; }
        public IEnumerable<string> Items { get; private set; }
        public GroupData(string id, string text, IEnumerable<string> items)
        {
            Id = id;
            Text = text;
            Items = items;
        }
    }
    #endregion

    #region IgCommandBarSearchComboBox class

    internal class IgCommandBarSearchComboBox : IgCommandBarComboBox, ICommandBarSearchComboBox
    {
        /// <summary>
        /// True only while SetInactiveText writes the hint, so OnToolValueChanged and
        /// RemoveInactiveText ignore the value change that write raises.
        /// </summary>
        private bool _settingInactiveText;
        /// <summary>
        /// True while the box shows InactiveText rather than user text; it stops SetInactiveText
        /// from writing a second hint and from saving the grey colour as the previous colour.
        /// </summary>
        private bool _inactiveTextSet;
        /// <summary>
        /// The fore colour from before the hint was applied, put back whenever the hint is removed.
        /// </summary>
        private Color _previousForeColor;
        /// <summary>
        /// The display mode ExpandRibbonItems replaced when it maximized the ribbon; null means
        /// there is nothing to restore.
        /// </summary>
        private RibbonDisplayMode? _ribbonMinimizedState;
        /// <summary>
        /// Non-null only after ExpandRibbonItems turned off collapsing on the parent group, and it
        /// then always holds true, the value restored later.
        /// </summary>
        private bool? _ribbonGroupCanCollapseState;
        private Timer _setFocusTimer;

        public event EventHandler Search;
        /// <summary>
        /// Read only when SetInactiveText writes the hint, so changing it while a hint is showing
        /// does not alter the displayed text.
        /// </summary>
        public string InactiveText { get; set; }

        public IgCommandBarSearchComboBox(string id) : base(id)
        {
        }

        /// <summary>
        /// After the base creates _comboBox, the tool is made editable and its events hooked, then
        /// the hint is shown if the box starts empty.
        /// </summary>
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            base.Create(nativeCommandBarItemCollection, index);

            _comboBox.DropDownStyle = Infragistics.Win.DropDownStyle.Default;

            _comboBox.AfterToolDeactivate += ComboBoxOnAfterToolDeactivate;
            _comboBox.ToolKeyDown += ComboBoxOnToolKeyDown;
            _comboBox.AfterToolEnterEditMode += ComboBoxOnAfterToolEnterEditMode;

            SetInactiveText();
        }

        /// <summary>
        /// Each handler acts only when the event's tool is this item's own combo box. Entering edit
        /// mode clears the hint so the user types into an empty box.
        /// </summary>
        private void ComboBoxOnAfterToolEnterEditMode(object sender, AfterToolEnterEditModeEventArgs e)
        {
            if (ReferenceEquals(e.Tool, _comboBox))
            {
                RemoveInactiveText();
            }
        }

        private void ComboBoxOnToolKeyDown(object sender, ToolKeyEventArgs e)
        {
            if (ReferenceEquals(e.Tool, _comboBox))
            {
                // Enter first raises Search, so handlers read the box without the hint, and then
                // puts the hint back, which also restores the ribbon.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
                {
                    OnSearch();
                    SetInactiveText();
                }

                // Backspace and Delete set the flag false and any other key sets it true, so it
                // records whether the last key removed text.
                if (AutoComplete == AutoCompleteType.CustomSource)
                {
                    if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    {
                        IsCustomAutoCompletemplete = false;
                    }
                    else
                    {
                        IsCustomAutoCompletemplete = true;
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the tool puts the hint back if the box is empty and always undoes any ribbon
        /// expansion.
        /// </summary>
        private void ComboBoxOnAfterToolDeactivate(object sender, ToolEventArgs e)
        {
            if (ReferenceEquals(e.Tool, _comboBox))
            {
                SetInactiveText();
            }
        }

        /// <summary>
        /// Value changes caused by writing the hint never reach the base handler. Clearing the text
        /// outside edit mode also stops here, because re-showing the hint replaces the empty value.
        /// </summary>
        protected override void OnToolValueChanged(object sender, ToolEventArgs e)
        {
            if (ReferenceEquals(e.Tool, _comboBox) && !_settingInactiveText)
            {
                // Text cleared outside edit mode puts the grey hint back; real text arriving over
                // a showing hint removes the hint styling and, like any other change, goes to the
                // base handler.
                if (string.IsNullOrEmpty(_comboBox.Text) && !_comboBox.IsInEditMode)
                {
                    SetInactiveText();
                }
                else if (_inactiveTextSet && !string.IsNullOrEmpty(_comboBox.Text))
                {
                    _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.False;
                    _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = _previousForeColor;
                    _inactiveTextSet = false;
                    base.OnToolValueChanged(sender, e);
                }
                else
                {
                    base.OnToolValueChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// The hint is written only when the text is empty and no hint is showing. The colour is
        /// saved before it turns grey, so removal can restore it. The ribbon restore runs on every
        /// call, even when no hint is written.
        /// </summary>
        private void SetInactiveText()
        {
            if (string.IsNullOrEmpty(_comboBox.Text) && !_inactiveTextSet)
            {
                _settingInactiveText = true;

                _previousForeColor = _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor;
                _comboBox.Text = InactiveText;
                _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.True;
                _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = Color.Gray;

                _inactiveTextSet = true;
                _settingInactiveText = false;
            }

            RestoreRibbonItemsState();
        }

        /// <summary>
        /// Does nothing while a hint is being written or when none is showing. SelectedIndex -1
        /// ensures no list entry stays selected once the hint text is cleared.
        /// </summary>
        private void RemoveInactiveText()
        {
            if (!_settingInactiveText && _inactiveTextSet)
            {
                _comboBox.Text = string.Empty;
                _comboBox.SelectedIndex = -1;
                _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.False;
                _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = _previousForeColor;

                _inactiveTextSet = false;
            }
        }

        /// <summary>
        /// Search is raised with null event args. The ribbon restore that follows means a later
        /// SetInactiveText finds nothing left to restore.
        /// </summary>
        private void OnSearch()
        {
            if (Search != null)
            {
                Search(this, null);
            }

            RestoreRibbonItemsState();            
        }

        /// <summary>
        /// If the ribbon is not maximized, its mode is remembered and it is maximized so the box
        /// stays reachable while focused. For example, Minimized is stored and then restored by
        /// RestoreRibbonItemsState. A second call before any restore sees Maximized and leaves the
        /// first stored mode in place.
        /// </summary>
        private void ExpandRibbonItems()
        {
            if (_comboBox?.ToolbarsManager?.Ribbon != null &&
                _comboBox.ToolbarsManager.Ribbon.DisplayMode !=  RibbonDisplayMode.Maximized)
            {
                _ribbonMinimizedState = _comboBox.ToolbarsManager.Ribbon.DisplayMode;
                _comboBox.ToolbarsManager.Ribbon.DisplayMode = RibbonDisplayMode.Maximized;
            }

            var parentGroup = Parent as IgRibbonGroup;
            if (parentGroup != null && parentGroup.ControlCreated)
            {
                parentGroup.CanCollapse = false;
                _ribbonGroupCanCollapseState = true;
            }
        }

        /// <summary>
        /// Applies whatever ExpandRibbonItems recorded, then clears both fields so repeated calls
        /// do nothing. The group setting is applied only if the parent is still an IgRibbonGroup
        /// whose control exists.
        /// </summary>
        private void RestoreRibbonItemsState()
        {
            if (_ribbonMinimizedState != null)
            {
                _comboBox.ToolbarsManager.Ribbon.DisplayMode = _ribbonMinimizedState.Value;
            }
            if (_ribbonGroupCanCollapseState != null)
            {
                var parent = Parent as IgRibbonGroup;
                if (parent != null && parent.ControlCreated)
                {
                    parent.CanCollapse = _ribbonGroupCanCollapseState.Value;
                }
            }

            _ribbonMinimizedState = null;
            _ribbonGroupCanCollapseState = null;

        }

        /// <summary>
        /// A single 10 ms timer, created on first use and reused by every SetFocus call.
        /// </summary>
        private Timer SetFocusTimer
        {
            get
            {
                if (_setFocusTimer == null)
                {
                    _setFocusTimer = new Timer();
                    _setFocusTimer.Interval = 10;
                    _setFocusTimer.Tick += SetFocusTimerOnTick;
                }

                return _setFocusTimer;
            }
        }

        /// <summary>
        /// Stopping first makes each Start produce exactly one focus attempt.
        /// </summary>
        private void SetFocusTimerOnTick(object sender, EventArgs eventArgs)
        {
            SetFocusTimer.Stop();
            base.SetFocus();
        }

        /// <summary>
        /// The ribbon is expanded first and the real focus is deferred to a timer tick, so
        /// base.SetFocus runs on a later message-loop pass, after the ribbon change.
        /// </summary>
        public override void SetFocus()
        {
            ExpandRibbonItems();
            SetFocusTimer.Start();
        }        
    }

    #endregion

    #region IgCommandBarSeparator class

    /// <summary>
    /// Create and Dispose do nothing, so the separator exists only as an entry in item lists.
    /// IgMenu.Visible ignores separators when deciding whether a menu has content.
    /// </summary>
    internal class IgCommandBarSeparator : AbstractCommandBarItem, ICommandBarSeparator
    {
        public IgCommandBarSeparator(string id)
            : base(id)
        {
        }

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
        }

        public override void Dispose()
        {
        }
    }

    #endregion

    #region IgContextMenu class

    /// <summary>
    /// The base class receives the Tools of a fresh PopupMenuTool. The constructor recovers that
    /// tool through Tools.Owner and adds it to the toolbars manager so it can be popped up.
    /// </summary>
    internal class IgContextMenu : IgCommandBar, IContextMenu
    {
        private readonly IStudioWindow _window;
        private Control _sourceControl;
        private readonly PopupMenuTool _nativeContextMenu;
        private bool _hasAddedExtensions;
        private ContextMenuHandler _handler;

        public IgContextMenu(IStudioWindow window, string id, UltraToolbarsManager ultraToolbarsManager, Control sourceControl)
            : base(window, id, new PopupMenuTool(id).Tools)
        {
            _window = window;
            _sourceControl = sourceControl;
            _nativeContextMenu = (PopupMenuTool)Tools.Owner;

            ultraToolbarsManager.Tools.Add(_nativeContextMenu);

            // The source control is optional; without one, the menu appears only through Show.
            if (_sourceControl != null)
            {
                _handler = new ContextMenuHandler(_sourceControl);
                _handler.ShowContextMenu += _handler_ShowContextMenu;
            }
        }

        public event CancelEventHandler<ContextMenuShowingEventArgs> Showing;
        public Control SourceControl
        {
            get
            {
                return _sourceControl;
            }
            set
            {
                // Each non-null control gets a new ContextMenuHandler. Setting null leaves the
                // menu with no automatic trigger.
                if (_sourceControl != null)
                {
                    //Control retains event handler delegate even when component goes out of scope and is garbage collected.
                    _handler.ShowContextMenu -= _handler_ShowContextMenu; 
                }

                _sourceControl = value;
                if (_sourceControl != null)
                {
                    _handler = new ContextMenuHandler(_sourceControl);
                    _handler.ShowContextMenu += _handler_ShowContextMenu;
                }
            }
        }

        public void Show()
        {
            // Control.MousePosition is in screen coordinates, matching what ShowPopup expects.
            Show(Control.MousePosition);
        }

        public void Show(Point screenPoint)
        {
            // The popup uses e.Location, so a Showing handler can move the menu as well as cancel
            // it.
            ContextMenuShowingEventArgs e = new ContextMenuShowingEventArgs(screenPoint, false);
            if (OnShowing(e))
            {
                ShowInternal(e.Location);
            }
        }

        private bool OnShowing(ContextMenuShowingEventArgs e)
        {
            // Registry extensions are added once per menu, on the first show attempt from either
            // path. UpdateCommandBar(false) runs before Showing so handlers see current items. The
            // method returns false only if a handler set Cancel.
            if (!_hasAddedExtensions)
            {
                _window.CommandBarRegistry.AddContextMenuExtensions(this, _window);
                _hasAddedExtensions = true;
            }

            UpdateCommandBar(false);

            if (Showing != null)
            {
                Showing(this, e);
                return !e.Cancel;
            }

            return true;
        }

        private void _handler_ShowContextMenu(object sender, ContextMenuShowingEventArgs e)
        {
            if (OnShowing(e))
            {
                ShowInternal(e.Location);
            }
        }

        private void ShowInternal(Point screenPoint)
        {
            // The command bar is rebuilt before showing, and a menu left with no tools is not
            // shown at all.
            UpdateCommandBar(true);

            if (_nativeContextMenu.Tools.Count > 0)
            {
                _nativeContextMenu.ShowPopup(screenPoint);
            }
        }

        /// <summary>
        /// Only the source-control handler is released here; the PopupMenuTool stays registered
        /// with the toolbars manager.
        /// </summary>
        public void Dispose()
        {
            _handler?.Dispose();

            GC.SuppressFinalize(this);
        }
    }

    #endregion

    #region IgMenu class

    internal class IgMenu : IgCommandBar, IMenu
    {
        private readonly IStudioWindow _window;
        private string _text;
        private Icon _icon;
        private readonly IActionService _actionService;
        private PopupMenuTool _menu;
        /// <summary>
        /// The requested visibility; the Visible getter also requires at least one visible item
        /// that is not a separator.
        /// </summary>
        private bool _visible = true;

        public IgMenu(IStudioWindow window, string id, string text, Icon icon, IActionService actionService)
            : base(window, id)
        {
            _window = window;
            _text = text;
            _icon = icon;
            _actionService = actionService;
        }

        public bool Enabled { get; set; } = true;

        public event EventHandler Showing;

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                // MarkUpdateRequired is overridden below to also mark the parent menu bar.
                MarkUpdateRequired();
            }
        }

        public Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                MarkUpdateRequired();
            }
        }

        public bool Visible
        {
            get
            {
                if (_visible)
                {
                    // For example, items [separator, hidden action] give false, while [separator,
                    // visible action] give true.
                    return Items.Any(item => item.Visible && !IsCommandBarSeparator(item));
                }

                return false;
            }
            set
            {
                _visible = value;
                MarkUpdateRequired();
            }
        }

        public ICommandBar Parent { get; set; }

        /// <summary>
        /// Nothing happens while Visible is false. Otherwise _menu is reused unless it is null or
        /// disposed. Parent must be set, because Parent.Id is read. An index of -1 appends the menu
        /// instead of inserting it.
        /// </summary>
        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            if (Visible)
            {
                UltraToolbarsManager ultraToolbarsManager = (UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;

                if (_menu == null || _menu.Disposed)
                {
                    _menu = new PopupMenuTool(Id);
                    _menu.BeforeToolDropdown += _menu_BeforeToolDropdown;
                    _menu.SharedProps.Caption = _text;

                    IgUtil.SetHoverBackgroundColor(_menu, null, Parent.Id);

                    if (_icon != null)
                    {
                        // The icon is converted once to a 32-pixel image for large display and a
                        // 16-pixel image for small display.
                        _menu.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(_icon, 32, 32);
                        _menu.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(_icon, 16, 16);
                    }

                    _menu.SharedProps.DisplayStyle = _icon != null ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.TextOnlyAlways;

                    //Add tool to manager even if not visible in Menu Bar. Other containers might still use it.
                    ultraToolbarsManager.Tools.Add(_menu);

                    // Pointing Tools at the popup's collection makes the following
                    // UpdateCommandBar(true) build child items into this menu.
                    Tools = _menu.Tools;
                }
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
        }

        /// <summary>
        /// The refresh runs only when Showing has subscribers, so handlers' changes are applied
        /// before the drop-down opens.
        /// </summary>
        private void _menu_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            if (Showing != null)
            {
                Showing(this, EventArgs.Empty);

                UpdateCommandBar(false);
            }
        }

        /// <summary>
        /// Images are cleared before the popup tool is disposed, and then every child item is
        /// disposed as well.
        /// </summary>
        public void Dispose()
        {
            if (_menu != null)
            {
                if (_menu.SharedProps.AppearancesLarge?.Appearance.Image != null)
                {
                    _menu.SharedProps.AppearancesLarge.Appearance.Image = null;
                }

                if (_menu.SharedProps.AppearancesSmall?.Appearance.Image != null)
                {
                    _menu.SharedProps.AppearancesSmall.Appearance.Image = null;
                }

                _menu.Dispose();
            }

            foreach (ICommandBarItem item in Items)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// Changes bubble up so the containing bar also rebuilds.
        /// </summary>
        public override void MarkUpdateRequired()
        {
            base.MarkUpdateRequired();

            Parent?.MarkUpdateRequired();
        }

        /// <summary>
        /// The action id is validated and looked up in the action service, and the command-bar
        /// action is built by the shared factory for this window.
        /// </summary>
        public override ICommandBarAction CreateCommandBarAction(string actionId)
        {
            Validation.NotNullOrEmpty(actionId, "actionId");

            IAction action = _actionService.GetAction(actionId);
            return Garletor.Desktop.Platform.Implementation.InternalUIFactory.Instance.CreateCommandBarAction(_window, action);
        }

        /// <summary>
        /// Explicit interface members forward to the base class's customization properties.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType { get => base.CustomizationType; set => base.CustomizationType = value; }
        bool? IRibbonCustomizationItem.IsCustomItem { get => base.IsCustomItem; set => base.IsCustomItem = value; }
    }

    #endregion   
}
