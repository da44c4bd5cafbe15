/*
 * Turns the toolbar combo box into a search box that shows InactiveText in gray italics while it
 * is empty and idle, and raises Search when Return is pressed. The placeholder is applied after
 * Create, when the tool deactivates and after a search, and is removed when the tool enters edit
 * mode. Two flags keep the value-changed override from treating the placeholder as user input.
 * SetFocus first forces a minimized ribbon to expand and stops the parent group from collapsing,
 * then focuses the box on a short timer. RestoreRibbonItemsState undoes those changes the next
 * time the placeholder is reset or a search is raised.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.WinForms
{
    internal class IgCommandBarSearchComboBox : IgCommandBarComboBox, ICommandBarSearchComboBox
    {
        /// <summary>
        /// True only while SetInactiveText writes the placeholder, so OnToolValueChanged and
        /// RemoveInactiveText ignore that write.
        /// </summary>
        private bool settingInactiveText;
        /// <summary>
        /// True while the box shows InactiveText rather than user text; it stops the placeholder
        /// from being applied twice.
        /// </summary>
        private bool inactiveTextSet;
        /// <summary>
        /// Fore color saved before the gray placeholder styling; it is put back when real text
        /// replaces the placeholder.
        /// </summary>
        private Color previousForeColor;
        /// <summary>
        /// Ribbon display mode saved before ExpandRibbonItems forced Expanded; null means there is
        /// nothing to restore.
        /// </summary>
        private RibbonDisplayMode? _ribbonMinimizedState;
        /// <summary>
        /// Non-null only after ExpandRibbonItems turned off the parent group's CanCollapse; the
        /// stored value is the one restored.
        /// </summary>
        private bool? _ribbonGroupCanCollapseState;
        private Timer _setFocusTimer;

        #region Constructors and destructor
        public IgCommandBarSearchComboBox(string id) : base(id)
        {
        }
        #endregion

        #region Overriden public methods
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            base.Create(nativeCommandBarItemCollection, index);

            _comboBox.DropDownStyle = Infragistics.Win.DropDownStyle.Default;

            _comboBox.AfterToolDeactivate += ComboBoxOnAfterToolDeactivate;
            _comboBox.ToolKeyDown += ComboBoxOnToolKeyDown;
            _comboBox.AfterToolEnterEditMode += ComboBoxOnAfterToolEnterEditMode;

            // A newly created box is empty, so it starts out showing the placeholder.
            SetInactiveText();
        }

        private void ComboBoxOnAfterToolEnterEditMode(object sender, AfterToolEnterEditModeEventArgs e)
        {
            if (e.Tool == _comboBox)
            {
                RemoveInactiveText();
            }
        }

        private void ComboBoxOnToolKeyDown(object sender, ToolKeyEventArgs e)
        {
            if (e.Tool == _comboBox)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                {
                    // Put the placeholder back after raising Search so the box reads as idle
                    // afterwards.
                    OnSearch();
                    SetInactiveText();
                }

                // With CustomAll autocomplete, Backspace or Delete clears
                // IsCustomAutoCompletemplete and any other key sets it.
                if (AutoComplete == AutoCompleteType.CustomAll)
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

        private void ComboBoxOnAfterToolDeactivate(object sender, ToolEventArgs e)
        {
            if (e.Tool == _comboBox)
            {
                SetInactiveText();
            }
        }

        protected override void OnToolValueChanged(object sender, ToolEventArgs e)
        {
            if (e.Tool == _comboBox && !settingInactiveText)
            {
                // Emptied outside edit mode: the placeholder is shown and the change is not passed
                // to the base handler.
                if (string.IsNullOrEmpty(_comboBox.Text) && !_comboBox.IsInEditMode)
                {
                    SetInactiveText();
                }
                else if (inactiveTextSet && !string.IsNullOrEmpty(_comboBox.Text))
                {
                    _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.False;
                    _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = previousForeColor;
                    inactiveTextSet = false;
                    base.OnToolValueChanged(sender, e);
                }
                else
                {
                    base.OnToolValueChanged(sender, e);
                }
            }
        }

        public event EventHandler Search;

        public string InactiveText { get; set; }

        private void SetInactiveText()
        {
            // Requiring !inactiveTextSet means a repeat call cannot save the gray color as
            // previousForeColor.
            if (string.IsNullOrEmpty(_comboBox.Text) && !inactiveTextSet)
            {
                settingInactiveText = true;
                previousForeColor = _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor;
                _comboBox.Text = InactiveText;

                _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.True;
                _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = Color.Gray;

                inactiveTextSet = true;
                settingInactiveText = false;
            }

            // This runs even when no placeholder is applied, so every deactivation restores any
            // ribbon state that SetFocus changed.
            RestoreRibbonItemsState();
        }

        private void RemoveInactiveText()
        {
            if (!settingInactiveText && inactiveTextSet)
            {
                // Clearing SelectedIndex as well leaves no list entry selected when the user
                // starts typing.
                _comboBox.Text = string.Empty;
                _comboBox.SelectedIndex = -1;
                _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.False;
                _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = previousForeColor;
                inactiveTextSet = false;
            }
        }

        private void OnSearch()
        {
            // Subscribers receive null event args.
            Search?.Invoke(this, null);

            RestoreRibbonItemsState();
        }

        private void ExpandRibbonItems()
        {
            // Only a ribbon that is not already Expanded is changed and remembered; a missing
            // manager or ribbon skips this step.
            if (_comboBox?.ToolbarsManager?.Ribbon != null && _comboBox.ToolbarsManager.Ribbon.DisplayMode != RibbonDisplayMode.Expanded)
            {
                _ribbonMinimizedState = _comboBox.ToolbarsManager.Ribbon.DisplayMode;
                _comboBox.ToolbarsManager.Ribbon.DisplayMode = RibbonDisplayMode.Expanded;
            }

            if (Parent is IgRibbonGroup ribbonGroup)
            {
                if (ribbonGroup.ControlCreated)
                {
                    ribbonGroup.CanCollapse = false;
                    // Remembers that CanCollapse has to be set back to true later.
                    _ribbonGroupCanCollapseState = true;
                }
            }
        }

        private void RestoreRibbonItemsState()
        {
            if (_ribbonMinimizedState != null)
            {
                _comboBox.ToolbarsManager.Ribbon.DisplayMode = _ribbonMinimizedState.Value;
            }

            if (_ribbonGroupCanCollapseState != null)
            {
                if (Parent is IgRibbonGroup ribbonGroup)
                {
                    if (ribbonGroup.ControlCreated)
                    {
                        ribbonGroup.CanCollapse = _ribbonGroupCanCollapseState.Value;
                    }
                }
            }

            // Both saved states are cleared, so a second call without a new expand changes
            // nothing.
            _ribbonMinimizedState = null;
            _ribbonGroupCanCollapseState = null;
        }

        #endregion
        private Timer SetFocusTimer
        {
            get
            {
                // The timer is created on first use, and its Tick handler is attached only that
                // once.
                if (_setFocusTimer == null)
                {
                    _setFocusTimer = new Timer();
                    _setFocusTimer.Interval = 10;
                    _setFocusTimer.Tick += SetFocusTimerOnTick;
                }

                return _setFocusTimer;
            }
        }

        private void SetFocusTimerOnTick(object sender, EventArgs eventArgs)
        {
            // The timer is stopped before focusing, so each Start leads to exactly one
            // base.SetFocus.
            SetFocusTimer.Stop();

            base.SetFocus();
        }

        public override void SetFocus()
        {
            // The ribbon is expanded first so the box is visible when focus arrives 10 ms later.
            ExpandRibbonItems();
            SetFocusTimer.Start();
        }
    }
}
