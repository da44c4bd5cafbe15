/*
 * Extends the combo box command bar item into a search box that shows a gray italic hint,
 * InactiveText, while it is empty and not being edited. Create hooks tool events: entering edit
 * mode removes the hint, and deactivation or Enter shows it again, with Enter raising Search
 * first. The hint is written through the tool's Text, so a flag keeps OnToolValueChanged from
 * treating it as user input. SetFocus expands a minimized ribbon and focuses the box after a short
 * timer, and the ribbon is restored on Search and whenever the hint is shown again.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Timer = System.Windows.Forms.Timer;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarSearchComboBox : IgCommandBarComboBox, ICommandBarSearchComboBox
    {
        /// <summary>
        /// True only while SetInactiveText writes the hint, so the value change this causes is
        /// ignored.
        /// </summary>
        private bool settingInactiveText;
        /// <summary>
        /// True while the box shows the hint rather than real text.
        /// </summary>
        private bool inactiveTextSet;
        /// <summary>
        /// Foreground color from before the hint turned it gray, restored when the hint goes.
        /// </summary>
        private System.Drawing.Color previousForeColor;

        private RibbonDisplayMode? _ribbonMinimizedState;
        private bool? _ribbonGroupCanCollapseState;

        public event EventHandler Search;

        public string InactiveText
        {
            get;
            set;
        }

        public IgCommandBarSearchComboBox(string id)
            : base(id)
        {
        }

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // The base call builds _comboBox, which the handlers and the hint below need.
            base.Create(nativeCommandBarItemCollection, index);
            _comboBox.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
            _comboBox.AfterToolDeactivate += ComboBoxOnAfterToolDeactivate;
            _comboBox.ToolKeyDown += ComboBoxOnToolKeyDown;
            _comboBox.AfterToolEnterEditMode += ComboBoxOnAfterToolEnterEditMode;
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
                // Enter resets the hint after raising Search, which also restores the ribbon
                // state saved by SetFocus.
                if (e.KeyCode == Keys.Enter || e.KeyValue == (int)Keys.Return)
                {
                    OnSearch();
                    SetInactiveText();
                }
                // In search auto-complete mode, Backspace and Delete clear
                // IsCustomAutoCompletemplete and every other key sets it.
                if (AutoComplete == AutoCompleteType.Search)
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

        /// <summary>
        /// An empty box outside edit mode gets the hint again. Real text arriving while the hint is
        /// shown removes the hint styling, and that change is still passed on to the base class.
        /// </summary>
        protected override void OnToolValueChanged(object sender, ToolEventArgs e)
        {
            // Value changes made while the hint is being written never reach the base class.
            if (e.Tool == _comboBox && !settingInactiveText)
            {
                if (String.IsNullOrEmpty(_comboBox.Text) && !_comboBox.IsInEditMode)
                {
                    SetInactiveText();
                    return;
                }
                if (inactiveTextSet && !String.IsNullOrEmpty(_comboBox.Text))
                {
                    _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.False;
                    _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = previousForeColor;
                    inactiveTextSet = false;
                }
                base.OnToolValueChanged(sender, e);
            }
        }

        private void SetInactiveText()
        {
            // Skipped when real text exists or the hint is already shown, so a repeated call
            // cannot save gray as the color to restore.
            if (String.IsNullOrEmpty(_comboBox.Text) && !inactiveTextSet)
            {
                settingInactiveText = true;
                previousForeColor = _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor;
                _comboBox.Text = InactiveText;
                _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.True;
                _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = System.Drawing.Color.Gray;
                inactiveTextSet = true;
                settingInactiveText = false;
            }
            // Runs even when the hint is not applied, so every deactivation and Enter restores the
            // ribbon.
            RestoreRibbonItemsState();
        }

        private void RemoveInactiveText()
        {
            if (!settingInactiveText && inactiveTextSet)
            {
                _comboBox.Text = String.Empty;
                // Also drops any selected entry, so the box is empty when editing starts.
                _comboBox.SelectedIndex = -1;
                _comboBox.SharedProps.AppearancesSmall.Appearance.FontData.Italic = DefaultableBoolean.False;
                _comboBox.SharedProps.AppearancesSmall.Appearance.ForeColor = previousForeColor;
                inactiveTextSet = false;
            }
        }

        private void OnSearch()
        {
            if (Search != null)
            {
                Search(this, null);
            }
            RestoreRibbonItemsState();
        }

        private void ExpandRibbonItems()
        {
            if (_comboBox != null && _comboBox.ToolbarsManager != null &&
                _comboBox.ToolbarsManager.Ribbon != null)
            {
                if (_comboBox.ToolbarsManager.Ribbon.DisplayMode != RibbonDisplayMode.Expanded)
                {
                    _ribbonMinimizedState = _comboBox.ToolbarsManager.Ribbon.DisplayMode;
                    _comboBox.ToolbarsManager.Ribbon.DisplayMode = RibbonDisplayMode.Expanded;
                }
            }

            var group = Parent as IgRibbonGroup;
            if (group != null && group.ControlCreated)
            {
                group.CanCollapse = false;
                _ribbonGroupCanCollapseState = true;
            }
        }

        private void RestoreRibbonItemsState()
        {
            if (_ribbonMinimizedState.HasValue)
            {
                _comboBox.ToolbarsManager.Ribbon.DisplayMode = _ribbonMinimizedState.Value;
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

        private Timer _setFocusTimer;
        /// <summary>
        /// Created once on first use; its 10 ms interval defers base.SetFocus to a later timer
        /// tick.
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

        private void SetFocusTimerOnTick(object sender, EventArgs eventArgs)
        {
            // Stopped first, so base.SetFocus runs once per SetFocus call.
            SetFocusTimer.Stop();
            base.SetFocus();
        }

        /// <summary>
        /// The ribbon is expanded now, but the focus itself is set later from the timer through
        /// base.SetFocus.
        /// </summary>
        public override void SetFocus()
        {
            ExpandRibbonItems();
            SetFocusTimer.Start();
        }
    }
}
