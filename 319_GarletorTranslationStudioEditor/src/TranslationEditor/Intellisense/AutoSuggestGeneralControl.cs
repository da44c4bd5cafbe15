/*
 * A settings panel for auto-suggest options (an on/off switch, minimum characters, maximum
 * suggestions, case sensitivity, a filter for text already in the target, and sort order) plus an
 * ordered, checkable list of suggestion providers. The hosting page pushes values in through the
 * properties and reads them back when saving. SetupAutoSuggestItems shows the providers sorted by
 * ascending Priority, each checked according to its Enabled flag. Checking a box writes Enabled to
 * the item at once, and the move buttons renumber every item's Priority from its new row, so
 * provider edits reach the items immediately rather than on save. Clearing the enable box disables
 * every nested control except the box and the two containers that hold it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    public class AutoSuggestGeneralControl : UserControl
    {
        public AutoSuggestGeneralControl()
        {
            // No row is selected yet at this point, so this call starts both move buttons
            // disabled.
            InitializeComponent();
            UpdateButtons();
        }

        public void SetupAutoSuggestItems(IList<IAutoSuggestItem> autoSuggestItems)
        {
            // The list is cleared first because the page calls this on every GetControl and after
            // ResetToDefaults, and re-adding without clearing would duplicate rows.
            _checkedListBoxProviders.Items.Clear();

            // Sort works on a copy, so the caller's list keeps its order. The lowest Priority goes
            // to the top row.
            IList<IAutoSuggestItem> autoSuggestItemsSorted = Sort(autoSuggestItems);
            foreach (var autoSuggestItem in autoSuggestItemsSorted)
            {
                _checkedListBoxProviders.Items.Add(autoSuggestItem, autoSuggestItem.Enabled);
            }
        }

        public bool EnableAutoSuggest
        {
            get { return _enableAutoSuggestCheckBox.Checked; }
            set
            {
                _enableAutoSuggestCheckBox.Checked = value;
                UpdateControlsAfterEnableAutoSuggestChanged();
            }
        }

        /// <summary>
        /// The designer checks none of the radio buttons, so until a value is set the getter falls
        /// through to LongestFirst.
        /// </summary>
        public SuggestionSortOrder SortOrder
        {
            get
            {
                if (_radioButtonShortest.Checked)
                {
                    return SuggestionSortOrder.ShortestFirst;
                }

                if (_radioButtonLongest.Checked)
                {
                    return SuggestionSortOrder.LongestFirst;
                }

                if (_radioButtonAlphabetically.Checked)
                {
                    return SuggestionSortOrder.Alphabetically;
                }

                return SuggestionSortOrder.LongestFirst;
            }
            set
            {
                // A value outside the three handled cases leaves the radio buttons as they are.
                // Checking one radio button clears the others because all three share the same
                // group box.
                switch (value)
                {
                    case SuggestionSortOrder.ShortestFirst:
                        _radioButtonShortest.Checked = true;
                        break;
                    case SuggestionSortOrder.LongestFirst:
                        _radioButtonLongest.Checked = true;
                        break;
                    case SuggestionSortOrder.Alphabetically:
                        _radioButtonAlphabetically.Checked = true;
                        break;
                }
            }
        }

        public int MinSuggestionChars
        {
            // The value is whole because the spinner sets no decimal places. The designer limits
            // it to 1–20, and NumericUpDown throws ArgumentOutOfRangeException if the setter gets
            // a value outside Minimum..Maximum.
            get { return System.Convert.ToInt32(_numericUpDownMinChars.Value); }
            set { _numericUpDownMinChars.Value = value; }
        }

        public int MaxSuggestions
        {
            // The range here is 2–20, and out-of-range values are rejected by the control in the
            // same way as for MinSuggestionChars.
            get { return System.Convert.ToInt32(_numericUpDownMaxSuggestions.Value); }
            set { _numericUpDownMaxSuggestions.Value = value; }
        }

        public bool OnlyShowSuggestionsNotInTarget
        {
            get { return _checkBoxOnlyShowSuggestionsNotInTarget.Checked; }
            set { _checkBoxOnlyShowSuggestionsNotInTarget.Checked = value; }
        }

        public bool CaseSensitive
        {
            get { return _checkBoxCaseSensitive.Checked; }
            set { _checkBoxCaseSensitive.Checked = value; }
        }

        private void _buttonMoveUp_Click(object sender, System.EventArgs e)
        {
            int index = _checkedListBoxProviders.SelectedIndex;
            // Requiring index > 0 rules out both "no selection" (-1) and the top row.
            if (index > 0)
            {
                AutoSuggestItem item = (AutoSuggestItem)_checkedListBoxProviders.Items[index];
                // Removing and re-inserting a row drops its check mark, so the state is read
                // before the move and restored after it. Every row must hold an AutoSuggestItem,
                // because the code casts to that type.
                bool isChecked = _checkedListBoxProviders.GetItemChecked(index);

                _checkedListBoxProviders.Items.RemoveAt(index);
                _checkedListBoxProviders.Items.Insert(index - 1, item);
                _checkedListBoxProviders.SetItemChecked(index - 1, isChecked);
                // Setting SelectedIndex raises SelectedIndexChanged, which calls UpdateButtons for
                // the new position.
                _checkedListBoxProviders.SelectedIndex = index - 1;
                
                // Give the items new priorities based on their order in the list
                for (int i = 0; i < _checkedListBoxProviders.Items.Count; i++)
                {
                    ((AutoSuggestItem)_checkedListBoxProviders.Items[i]).Priority = 10 + 1000 * i;
                }
            }
        }

        private void _buttonMoveDown_Click(object sender, System.EventArgs e)
        {
            int currentIndex = _checkedListBoxProviders.SelectedIndex;
            // This guard skips the move when nothing is selected or the last row is selected.
            if (currentIndex != -1 && currentIndex < _checkedListBoxProviders.Items.Count - 1)
            {
                AutoSuggestItem item = (AutoSuggestItem)_checkedListBoxProviders.Items[currentIndex];
                bool isChecked = _checkedListBoxProviders.GetItemChecked(currentIndex);

                _checkedListBoxProviders.Items.RemoveAt(currentIndex);
                _checkedListBoxProviders.Items.Insert(currentIndex + 1, item);
                _checkedListBoxProviders.SetItemChecked(currentIndex + 1, isChecked);
                _checkedListBoxProviders.SelectedIndex = currentIndex + 1;
                
                // Give the items new priorities based on their order in the list
                for (int i = 0; i < _checkedListBoxProviders.Items.Count; i++)
                {
                    ((AutoSuggestItem)_checkedListBoxProviders.Items[i]).Priority = 10 + 1000 * i;
                }
            }
        }

        /// <summary>
        /// The buttons are enabled only where a move is possible. For example, with three rows and
        /// row 2 selected, Up is enabled and Down is disabled. With a single row, both end up
        /// disabled. The page also calls this from OnActivate.
        /// </summary>
        public void UpdateButtons()
        {
            if (_checkedListBoxProviders.SelectedIndex != -1)
            {
                _buttonMoveDown.Enabled = _buttonMoveUp.Enabled = true;

                if (_checkedListBoxProviders.SelectedIndex == 0)
                {
                    _buttonMoveUp.Enabled = false;
                }

                if (_checkedListBoxProviders.SelectedIndex == _checkedListBoxProviders.Items.Count - 1)
                {
                    _buttonMoveDown.Enabled = false;
                }
            }
            else
            {
                _buttonMoveDown.Enabled = _buttonMoveUp.Enabled = false;
            }
        }

        private void _checkedListBoxProviders_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so e.NewValue is used here, not
            // GetItemChecked. The SetItemChecked calls in the move handlers also pass through here
            // and write back the same value.
            AutoSuggestItem item = (AutoSuggestItem)_checkedListBoxProviders.Items[e.Index];
            item.Enabled = (e.NewValue == CheckState.Checked);
        }

        private void _checkedListBoxProviders_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        private void _enableAutoSuggestCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateControlsAfterEnableAutoSuggestChanged();
        }

        private void UpdateControlsAfterEnableAutoSuggestChanged()
        {
            // When the switch is turned on, SetEnabled enables both move buttons regardless of the
            // selection, so UpdateButtons then re-applies the selection-based state.
            SetEnabled(_generalGroupBox, EnableAutoSuggest);

            if (EnableAutoSuggest)
            {
                UpdateButtons();
            }
        }

        /// <summary>
        /// Recursively enables or disables every descendant control. The enable box and the two
        /// containers above it (the group box and tableLayoutPanel1) are skipped so that the box
        /// stays clickable, but their children are still visited.
        /// </summary>
        private void SetEnabled(Control control, bool enabled)
        {
            if (control != _generalGroupBox
                && control != tableLayoutPanel1
                && control != _enableAutoSuggestCheckBox)
            {
                control.Enabled = enabled;
            }

            Control.ControlCollection controls = control.Controls;
            foreach (Control childControl in controls)
            {
                SetEnabled(childControl, enabled);
            }
        }

        /// <summary>
        /// List.Sort is not stable, so items with equal Priority may come out in any order.
        /// </summary>
        private static IList<IAutoSuggestItem> Sort(IList<IAutoSuggestItem> autoSuggestItems)
        {
            List<IAutoSuggestItem> autoSuggestItemsSorted = new List<IAutoSuggestItem>(autoSuggestItems);
            autoSuggestItemsSorted.Sort(new AutoSuggestItemPriorityComparer());
            return autoSuggestItemsSorted;
        }

        #region Designer code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoSuggestGeneralControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._labelMinSuggestionChars = new System.Windows.Forms.Label();
            this._checkBoxOnlyShowSuggestionsNotInTarget = new System.Windows.Forms.CheckBox();
            this._checkedListBoxProviders = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this._labelMaxSuggestions = new System.Windows.Forms.Label();
            this._numericUpDownMinChars = new System.Windows.Forms.NumericUpDown();
            this._charactersLabel = new System.Windows.Forms.Label();
            this._numericUpDownMaxSuggestions = new System.Windows.Forms.NumericUpDown();
            this._suggestionsLabel = new System.Windows.Forms.Label();
            this._enableAutoSuggestCheckBox = new System.Windows.Forms.CheckBox();
            this._buttonMoveUp = new System.Windows.Forms.Button();
            this._buttonMoveDown = new System.Windows.Forms.Button();
            this._groupBoxSortMode = new System.Windows.Forms.GroupBox();
            this._radioButtonAlphabetically = new System.Windows.Forms.RadioButton();
            this._radioButtonLongest = new System.Windows.Forms.RadioButton();
            this._radioButtonShortest = new System.Windows.Forms.RadioButton();
            this._checkBoxCaseSensitive = new System.Windows.Forms.CheckBox();
            this._generalGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownMinChars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownMaxSuggestions)).BeginInit();
            this._groupBoxSortMode.SuspendLayout();
            this._generalGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._labelMinSuggestionChars, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._checkBoxOnlyShowSuggestionsNotInTarget, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._checkedListBoxProviders, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this._labelMaxSuggestions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._numericUpDownMinChars, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this._charactersLabel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this._numericUpDownMaxSuggestions, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._suggestionsLabel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this._enableAutoSuggestCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._buttonMoveUp, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this._buttonMoveDown, 4, 8);
            this.tableLayoutPanel1.Controls.Add(this._groupBoxSortMode, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this._checkBoxCaseSensitive, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _labelMinSuggestionChars
            // 
            resources.ApplyResources(this._labelMinSuggestionChars, "_labelMinSuggestionChars");
            this._labelMinSuggestionChars.Name = "_labelMinSuggestionChars";
            // 
            // _checkBoxOnlyShowSuggestionsNotInTarget
            // 
            resources.ApplyResources(this._checkBoxOnlyShowSuggestionsNotInTarget, "_checkBoxOnlyShowSuggestionsNotInTarget");
            this._checkBoxOnlyShowSuggestionsNotInTarget.Checked = true;
            this._checkBoxOnlyShowSuggestionsNotInTarget.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this._checkBoxOnlyShowSuggestionsNotInTarget, 5);
            this._checkBoxOnlyShowSuggestionsNotInTarget.Name = "_checkBoxOnlyShowSuggestionsNotInTarget";
            this._checkBoxOnlyShowSuggestionsNotInTarget.UseVisualStyleBackColor = true;
            // 
            // _checkedListBoxProviders
            // 
            resources.ApplyResources(this._checkedListBoxProviders, "_checkedListBoxProviders");
            this.tableLayoutPanel1.SetColumnSpan(this._checkedListBoxProviders, 4);
            this._checkedListBoxProviders.Name = "_checkedListBoxProviders";
            this.tableLayoutPanel1.SetRowSpan(this._checkedListBoxProviders, 3);
            this._checkedListBoxProviders.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this._checkedListBoxProviders_ItemCheck);
            this._checkedListBoxProviders.SelectedIndexChanged += new System.EventHandler(this._checkedListBoxProviders_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 5);
            this.label1.Name = "label1";
            // 
            // _labelMaxSuggestions
            // 
            resources.ApplyResources(this._labelMaxSuggestions, "_labelMaxSuggestions");
            this._labelMaxSuggestions.Name = "_labelMaxSuggestions";
            // 
            // _numericUpDownMinChars
            // 
            resources.ApplyResources(this._numericUpDownMinChars, "_numericUpDownMinChars");
            this._numericUpDownMinChars.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._numericUpDownMinChars.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numericUpDownMinChars.Name = "_numericUpDownMinChars";
            this._numericUpDownMinChars.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _charactersLabel
            // 
            resources.ApplyResources(this._charactersLabel, "_charactersLabel");
            this._charactersLabel.Name = "_charactersLabel";
            // 
            // _numericUpDownMaxSuggestions
            // 
            resources.ApplyResources(this._numericUpDownMaxSuggestions, "_numericUpDownMaxSuggestions");
            this._numericUpDownMaxSuggestions.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._numericUpDownMaxSuggestions.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._numericUpDownMaxSuggestions.Name = "_numericUpDownMaxSuggestions";
            this._numericUpDownMaxSuggestions.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // _suggestionsLabel
            // 
            resources.ApplyResources(this._suggestionsLabel, "_suggestionsLabel");
            this._suggestionsLabel.Name = "_suggestionsLabel";
            // 
            // _enableAutoSuggestCheckBox
            // 
            resources.ApplyResources(this._enableAutoSuggestCheckBox, "_enableAutoSuggestCheckBox");
            this._enableAutoSuggestCheckBox.Checked = true;
            this._enableAutoSuggestCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this._enableAutoSuggestCheckBox, 3);
            this._enableAutoSuggestCheckBox.Name = "_enableAutoSuggestCheckBox";
            this._enableAutoSuggestCheckBox.UseVisualStyleBackColor = true;
            this._enableAutoSuggestCheckBox.CheckedChanged += new System.EventHandler(this._enableAutoSuggestCheckBox_CheckedChanged);
            // 
            // _buttonMoveUp
            // 
            resources.ApplyResources(this._buttonMoveUp, "_buttonMoveUp");
            this._buttonMoveUp.Name = "_buttonMoveUp";
            this._buttonMoveUp.UseVisualStyleBackColor = true;
            this._buttonMoveUp.Click += new System.EventHandler(this._buttonMoveUp_Click);
            // 
            // _buttonMoveDown
            // 
            resources.ApplyResources(this._buttonMoveDown, "_buttonMoveDown");
            this._buttonMoveDown.Name = "_buttonMoveDown";
            this._buttonMoveDown.UseVisualStyleBackColor = true;
            this._buttonMoveDown.Click += new System.EventHandler(this._buttonMoveDown_Click);
            // 
            // _groupBoxSortMode
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._groupBoxSortMode, 5);
            this._groupBoxSortMode.Controls.Add(this._radioButtonAlphabetically);
            this._groupBoxSortMode.Controls.Add(this._radioButtonLongest);
            this._groupBoxSortMode.Controls.Add(this._radioButtonShortest);
            resources.ApplyResources(this._groupBoxSortMode, "_groupBoxSortMode");
            this._groupBoxSortMode.Name = "_groupBoxSortMode";
            this._groupBoxSortMode.TabStop = false;
            // 
            // _radioButtonAlphabetically
            // 
            resources.ApplyResources(this._radioButtonAlphabetically, "_radioButtonAlphabetically");
            this._radioButtonAlphabetically.Name = "_radioButtonAlphabetically";
            this._radioButtonAlphabetically.TabStop = true;
            this._radioButtonAlphabetically.UseVisualStyleBackColor = true;
            // 
            // _radioButtonLongest
            // 
            resources.ApplyResources(this._radioButtonLongest, "_radioButtonLongest");
            this._radioButtonLongest.Name = "_radioButtonLongest";
            this._radioButtonLongest.TabStop = true;
            this._radioButtonLongest.UseVisualStyleBackColor = true;
            // 
            // _radioButtonShortest
            // 
            resources.ApplyResources(this._radioButtonShortest, "_radioButtonShortest");
            this._radioButtonShortest.Name = "_radioButtonShortest";
            this._radioButtonShortest.TabStop = true;
            this._radioButtonShortest.UseVisualStyleBackColor = true;
            // 
            // _checkBoxCaseSensitive
            // 
            resources.ApplyResources(this._checkBoxCaseSensitive, "_checkBoxCaseSensitive");
            this._checkBoxCaseSensitive.Name = "_checkBoxCaseSensitive";
            this._checkBoxCaseSensitive.UseVisualStyleBackColor = true;
            // 
            // _generalGroupBox
            // 
            this._generalGroupBox.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this._generalGroupBox, "_generalGroupBox");
            this._generalGroupBox.Name = "_generalGroupBox";
            this._generalGroupBox.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // AutoSuggestGeneralControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._generalGroupBox);
            this.Name = "AutoSuggestGeneralControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownMinChars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownMaxSuggestions)).EndInit();
            this._groupBoxSortMode.ResumeLayout(false);
            this._groupBoxSortMode.PerformLayout();
            this._generalGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The fields below are created and wired in InitializeComponent, which must run before any
        /// property or handler touches them.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private NumericUpDown _numericUpDownMaxSuggestions;
        private NumericUpDown _numericUpDownMinChars;
        private Label _labelMaxSuggestions;
        private Label _labelMinSuggestionChars;
        private CheckBox _checkBoxOnlyShowSuggestionsNotInTarget;
        private GroupBox _generalGroupBox;
        private CheckedListBox _checkedListBoxProviders;
        private Button _buttonMoveUp;
        private Button _buttonMoveDown;
        private Label _suggestionsLabel;
        private Label _charactersLabel;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox _enableAutoSuggestCheckBox;
        private GroupBox _groupBoxSortMode;
        private RadioButton _radioButtonAlphabetically;
        private RadioButton _radioButtonLongest;
        private RadioButton _radioButtonShortest;
        private CheckBox _checkBoxCaseSensitive;
        #endregion
    }
}
