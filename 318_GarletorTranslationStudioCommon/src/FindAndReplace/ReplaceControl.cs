/*
 * A WinForms find-and-replace tab. It gathers the search text, replacement text, scope, source or
 * target side and advanced options, and turns button clicks into FindInvoked, ReplaceInvoked and
 * ReplaceAllInvoked events for a host to act on. LoadSettings fills the controls from a
 * FindAndReplacePreferences object and SaveSettings writes them back. Button enabled states are
 * recomputed on every edit of either combo, and regex patterns are checked with an error provider
 * that flags bad ones in red. Replace and Replace All also run a find, and each find that has a
 * handler pushes the current texts onto both combo histories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Configuration;

using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	public class ReplaceControl : UserControl, IFindAndReplaceTab
    {
		#region Private variables
		/// <summary>
		/// Set only while Expand changes advancedBox from code, so advancedBox_ExpandedStateChanged
		/// raises StateChanged for user toggles only.
		/// </summary>
		private bool _updatingExpanded = false;
		#endregion

		#region Designer variables
		private System.ComponentModel.IContainer components;
		private Label label2;
		private ComboBox lookInCombo;
		private ComboBox findCombo;
		private Label label1;
		private Button findNextButton;
		private CheckBox matchCaseCheckBox;
		private ComboBox replaceCombo;
		private Label label3;
		private Button replaceButton;
		private Button closeButton;
		private CheckBox matchWholeWordCheckBox;
		private CheckBox useWildcardsCheckBox;
		private ComboBox typeCombo;
		private Infragistics.Win.Misc.UltraExpandableGroupBox advancedBox;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
        private RadioButton sourceButton;
		private RadioButton targetButton;
        private TableLayoutPanel tableLayoutPanel3;
		private CheckBox searchUpCheckbox;
		private Button buttonHelp;
		private Button replaceAllButton;
		private ErrorProvider errorProvider;
		#endregion

		#region Events
		/// <summary>
		/// Raised by FindNext. The advanced options are copied into its arguments only while
		/// advancedBox is expanded.
		/// </summary>
		public event EventHandler<FindEventArgs> FindInvoked;
		public event EventHandler<IReplaceEventArgs> ReplaceInvoked;
		public event EventHandler<IReplaceEventArgs> ReplaceAllInvoked;
		public event EventHandler StateChanged;
		#endregion

		#region Constructor
		public ReplaceControl()
        {
            InitializeComponent();

			AutoSizeUtils.AutoSizeParentsOfChild(ultraExpandableGroupBoxPanel1);

			// Index 1 maps to FindScope.AllSegments and index 0 to CurrentSegment, the same
			// mapping that SaveSettings and FindNext use.
			lookInCombo.SelectedIndex = 1;
			// Both replace buttons stay off until EnableButtons runs, either from a text edit or
			// from LoadSettings.
			EnableReplaceButton(false);

			// Set find type
			typeCombo.SelectedIndex = 0;
			// The type choice only applies when the wildcard box is checked. The selection handler
			// is attached after the index is set, so setting the index here does not run
			// validation.
			typeCombo.Enabled = false;
			typeCombo.SelectedIndexChanged += new EventHandler(typeCombo_SelectedIndexChanged);

			// Set button Enabled states when text is modified
			EventHandler textChanged = new EventHandler(combo_TextChanged);
			findCombo.TextChanged += textChanged;
			replaceCombo.TextChanged += textChanged;

			// Set focus to the text box
			findCombo.Focus();

            
        }
		#endregion

		#region Public functions

		/// <summary>
		/// Replace and Replace All always share one enabled state.
		/// </summary>
		public void EnableReplaceButton(bool enable)
        {
			replaceButton.Enabled = enable;
			replaceAllButton.Enabled = enable;
        }

		public void EnableFindButton(bool enable)
        {
			findNextButton.Enabled = enable;
        }

		/// <summary>
		/// Controls whether the user may choose to search in the source.
		/// If false, the target is always searched and the source/target
		/// radio buttons are hidden.
		/// </summary>
		public bool CanReplaceSource { get; set;}

		public FindTarget ReplaceTarget
		{
			get
			{
				// Returns Target whenever sourceButton is unchecked, including the case where
				// neither radio button is checked.
				return this.sourceButton.Checked ? FindTarget.Source : FindTarget.Target;
			}
		}
        
        public int ContentHeight
		{
			get
			{
				// Bottom is measured within the close button's parent layout panel, with a 6-pixel
				// margin below it.
				return this.closeButton.Bottom + 6;
			}
		}

		public bool Expanded
		{
			get
			{
				return advancedBox.Expanded;
			}
		}

		public void Expand(bool expand)
		{
			// Does nothing when the box is already in the requested state. Otherwise the flag
			// suppresses StateChanged for this change made from code.
			if (Expanded != expand)
			{
				_updatingExpanded = true;

				advancedBox.Expanded = expand;

				_updatingExpanded = false;
			}
		}

		/// <summary>
		/// Loads settings (typically when the tab is being shown).
		/// </summary>
		/// <param name="preferences">Preferences</param>
		/// <param name="selectTargetSearch">
		/// If true, the target is searched; if false, the source is searched;
		/// if null, the preferred target is used. When "CanReplaceSource == false"
		/// the target is always searched.
		/// </param>
		/// <param name="prepopulateSearchString">This overwrites whatever the last search string was with this specific string</param>
		/// <param name="prepopulateSelectionString">
		/// If not null or empty, this field is pre-populated and highlighted.
		/// </param>
		public void LoadSettings(FindAndReplacePreferences preferences, bool? selectTargetSearch, string prepopulateSearchString, string prepopulateSelectionString)
		{
			findCombo.Text = preferences.Criterion;
			findCombo.Items.Clear();
			findCombo.Items.AddRange(preferences.PastCriteria);

			// Prefill the find combo...
			if (!string.IsNullOrEmpty(prepopulateSelectionString))
			{
				// If the selection is already in the history, that entry is selected. If not, it
				// is inserted at the top. Selecting an item replaces the combo text with it.
				int index = findCombo.Items.IndexOf(prepopulateSelectionString);
				if (index != -1)
				{
					findCombo.SelectedIndex = index;
				}
				else
				{
					findCombo.Items.Insert(0, prepopulateSelectionString);
					findCombo.SelectedIndex = 0;
				}
			}
			else if (!string.IsNullOrEmpty(prepopulateSearchString))
			{
				// Remove does nothing when the string is absent, so the string ends up at the top
				// exactly once. For example, history ["a","b"] with "b" becomes ["b","a"].
				findCombo.Items.Remove(prepopulateSearchString);
				findCombo.Items.Insert(0, prepopulateSearchString);
				findCombo.SelectedIndex = 0;
			}

			replaceCombo.Text = preferences.Replacement;
			replaceCombo.Items.Clear();
			replaceCombo.Items.AddRange(preferences.PastReplacements);

			// The current segment is only searched if preferred and a selection was passed in
			lookInCombo.SelectedIndex = (preferences.Scope == FindScope.CurrentSegment && !string.IsNullOrEmpty(prepopulateSelectionString)) ? 0 : 1;

			// Select whether to search in the target or the source
			targetButton.Checked = !this.CanReplaceSource || (selectTargetSearch.HasValue && selectTargetSearch.Value) || (!selectTargetSearch.HasValue && preferences.Target == FindTarget.Target);
			sourceButton.Checked = !targetButton.Checked;

			if (!this.CanReplaceSource)
			{
				sourceButton.Visible = false;
				targetButton.Visible = false;
			}

			matchCaseCheckBox.Checked = preferences.MatchCase;
			matchWholeWordCheckBox.Checked = preferences.MatchWholeWord;
			searchUpCheckbox.Checked = preferences.SearchUp;
			// Wildcard and Regex both check this box. Which of the two applies is restored through
			// TypeComboSelection on the next line.
			useWildcardsCheckBox.Checked = preferences.Type != FindType.PlainText;
			// Setting the index can raise typeCombo_SelectedIndexChanged, which revalidates the
			// find text.
			typeCombo.SelectedIndex = preferences.TypeComboSelection;

			// Set button state
			EnableButtons();
		}


        public void SaveSettings(FindAndReplacePreferences preferences)
        {
            // The history lists are copied into plain arrays so the preferences hold strings
            // rather than the combos' item collections.
            string[] pastCriteria =  new string[this.findCombo.Items.Count];
            this.findCombo.Items.CopyTo(pastCriteria, 0);
            string[] pastReplacements =  new string[this.replaceCombo.Items.Count];
            this.replaceCombo.Items.CopyTo(pastReplacements, 0);
            preferences.Criterion = findCombo.Text;
            preferences.PastCriteria = pastCriteria;
            preferences.Replacement = replaceCombo.Text;
            preferences.PastReplacements = pastReplacements;
            preferences.Scope = lookInCombo.SelectedIndex == 0 ? FindScope.CurrentSegment : FindScope.AllSegments;

            preferences.Target = (sourceButton.Checked ? FindTarget.Source : FindTarget.Target);
            preferences.MatchCase = matchCaseCheckBox.Checked;
            preferences.MatchWholeWord = matchWholeWordCheckBox.Checked;
            preferences.SearchUp = searchUpCheckbox.Checked;
            // Unchecked gives PlainText. Checked with type index 0 gives Wildcard, and any other
            // index gives Regex.
            if (useWildcardsCheckBox.Checked)
                preferences.Type = typeCombo.SelectedIndex == 0 ? FindType.Wildcard : FindType.Regex;
            else
                preferences.Type = FindType.PlainText;
            // The raw index is kept even for PlainText, so LoadSettings can restore the combo
            // exactly.
            preferences.TypeComboSelection = typeCombo.SelectedIndex;
        }

		public IButtonControl GetCloseButton()
		{
			return closeButton;
		}

		public IButtonControl GetFindButton()
		{
			return findNextButton;
		}

		public void Activate()
		{
			// Selecting all the text lets new typing replace the previous criterion.
			findCombo.Focus();
			this.ActiveControl = findCombo;
			findCombo.SelectAll();
		}
		#endregion

		#region Event handlers
		private void findNextButton_Click(object sender, EventArgs e)
		{
			FindNext();
		}

		private void replaceButton_Click(object sender, EventArgs e)
		{
			Replace();
		}

		private void replaceAllButton_Click(object sender, EventArgs e)
		{
			ReplaceAll();
		}

		private void combo_TextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			OnHelpRequested(new HelpEventArgs(new System.Drawing.Point(0, 0)));
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			// Close the form
			this.ParentForm.Close();
		}

		private void useWildcardsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Set find type combo enabled state
			typeCombo.Enabled = useWildcardsCheckBox.Checked;
			// Only the find button is re-evaluated here. The replace buttons keep their state
			// until the next text edit runs EnableButtons.
			EnableFindButton(ValidateComboText());
		}

		private void typeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableFindButton(ValidateComboText());
		}

		private void advancedBox_ExpandedStateChanged(object sender, EventArgs e)
		{
			if (!_updatingExpanded)
			{
				StateChanged?.Invoke(this, new EventArgs());
			}
		}

		/// <summary>
		/// Only replaceButton is turned off, not replaceAllButton. It comes back the next time
		/// EnableButtons runs.
		/// </summary>
		private void sourceButton_CheckedChanged(object sender, EventArgs e)
		{
			replaceButton.Enabled = false;
		}

		private void targetButton_CheckedChanged(object sender, EventArgs e)
		{
			replaceButton.Enabled = false;
		}
		#endregion

		#region Helper functions

		/// <summary>
		/// Returns false for empty find text. A regex check runs only when the wildcard box is
		/// checked and the type index is not 0, since index 0 means Wildcard.
		/// </summary>
		bool ValidateComboText()
		{
			if (findCombo.Text.Length > 0)
			{
				FindType type = typeCombo.SelectedIndex == 0 ? FindType.Wildcard : FindType.Regex;
				if (type == FindType.Regex && useWildcardsCheckBox.Checked)
				{
					try
					{
						// The validator's constructor parses the pattern and throws
						// ArgumentException for an invalid one. The instance itself is not used.
						RegexStringValidator validator = new RegexStringValidator(findCombo.Text);
					}
					catch (ArgumentException ae)
					{
						errorProvider.SetIconAlignment(findCombo, ErrorIconAlignment.MiddleRight);
						// Negative padding draws the error icon over the combo's right edge
						// instead of beside it.
						errorProvider.SetIconPadding(findCombo, -20);
						errorProvider.SetError(findCombo, String.Format(StringResources.FindAndReplaceProvider_RegularExpressionError, ae.Message));
						findCombo.ForeColor = System.Drawing.Color.Red;
						return false;
					}
				}
				// Clears any error left by an earlier invalid pattern.
				ResetComboError();
				return true;
			}
			return false;
		}

		private void ResetComboError()
		{
			errorProvider.SetError(findCombo, "");
			findCombo.ForeColor = System.Drawing.Color.Black;
		}
		#endregion

		#region Overridden functions
		/// <summary>
		/// Marking the event handled before calling base keeps parent controls from also handling
		/// the help request.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			GlobalServices.HelpService.ShowContextHelp("Find_and_Replace");
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}
		#endregion

		#region Private functions
		private void FindNext()
		{
			// With no handler, no event is raised and the histories are left untouched.
			if (FindInvoked == null) return;

			FindEventArgs args = new FindEventArgs(lookInCombo.SelectedIndex == 0 ? FindScope.CurrentSegment : FindScope.AllSegments,
				sourceButton.Checked ? FindTarget.Source : FindTarget.Target, findCombo.Text);

			// Add advanced properties
			if (advancedBox.Expanded)
			{
				args.CaseSensitive = matchCaseCheckBox.Checked;
				args.MatchWholeWord = matchWholeWordCheckBox.Checked;
				args.SearchUp = searchUpCheckbox.Checked;
				if (useWildcardsCheckBox.Checked)
					args.Type = typeCombo.SelectedIndex == 0 ? FindType.Wildcard : FindType.Regex;
				else
					args.Type = FindType.PlainText;
			}

			// Invoke event
			FindInvoked(this, args);

			// The histories are updated after the handlers run. Both combos are recorded on every
			// find, including finds started by Replace and Replace All.
			AddComboHistory(findCombo);
			AddComboHistory(replaceCombo);
		}

		private void Replace()
		{
			// With no handler, nothing happens, not even the follow-up find.
			if (ReplaceInvoked == null) return;

			ReplaceEventArgs args = new ReplaceEventArgs(replaceCombo.Text);

			ReplaceInvoked(this, args);

			// Find last replaced text
			FindNext();
		}

		private void ReplaceAll()
		{
			// A find runs first, so FindInvoked is raised before ReplaceAllInvoked and its
			// handlers get the find arguments the replace all uses.
			FindNext();

			// The find above has already run even when no Replace All handler is attached.
			if (ReplaceAllInvoked == null) return;

			ReplaceEventArgs args = new ReplaceEventArgs(replaceCombo.Text);

			ReplaceAllInvoked(this, args);
		}

		private void EnableButtons()
		{
			// Find needs non-empty text that is valid in regex mode. Replace additionally needs a
			// valid replacement. For example, find text "a(" in regex mode disables all three
			// buttons.
			bool findEnabled = ValidateRegex(findCombo, StringResources.FindAndReplaceProvider_RegularExpressionError);
			findEnabled = findEnabled && findCombo.Text.Length > 0;
			EnableFindButton(findEnabled);
			bool validReplaceRegex = ValidateRegex(replaceCombo, StringResources.FindAndReplaceProvider_ReplaceRegularExpressionError);
			EnableReplaceButton(validReplaceRegex && findEnabled);
		}

		private bool ValidateRegex(ComboBox combo, string errorMessage)
		{
			// Regex mode applies only when the box is checked and the type index is not 0. For
			// example, an unchecked box with index 1 counts as Wildcard, so no check is made.
			FindType type = typeCombo.SelectedIndex == 0 || !useWildcardsCheckBox.Checked ? FindType.Wildcard : FindType.Regex;
			if (combo.Text.Length > 0 && type == FindType.Regex)
			{
				try
				{
					RegexStringValidator validator = new RegexStringValidator(combo.Text);
					errorProvider.SetError(combo, "");
					combo.ForeColor = System.Drawing.Color.Black;
				}
				catch (ArgumentException ae)
				{
					errorProvider.SetIconAlignment(combo, ErrorIconAlignment.MiddleRight);
					errorProvider.SetIconPadding(combo, -20);
					errorProvider.SetError(combo, String.Format(errorMessage, ae.Message));
					combo.ForeColor = System.Drawing.Color.Red;
					return false;
				}
			}
			// Reached for empty text, non-regex mode or a valid pattern. Any stale error icon and
			// red text are cleared.
			errorProvider.SetError(combo, "");
			combo.ForeColor = System.Drawing.Color.Black;
			return true;
		}

		private static void AddComboHistory(ComboBox combo)
        {
            // Remove deletes the first matching entry, so the current text moves to the front
            // rather than being duplicated. Empty text is recorded like any other.
            string text = combo.Text;
			combo.Items.Remove(text);
			combo.Items.Insert(0, text);
			// Reassigns the text after the list edits so the combo still shows what the user
			// typed.
			combo.Text = text;
			// Trims the history to MaxDropDownItems. For example, with a limit of 8 and 9 items,
			// the entry at index 8 is removed.
			while (combo.Items.Count > combo.MaxDropDownItems)
			{
				combo.Items.RemoveAt(combo.MaxDropDownItems);
			}
        }
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// The container also owns errorProvider, which InitializeComponent creates
					// with this.components.
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceControl));
			this.label2 = new System.Windows.Forms.Label();
			this.lookInCombo = new System.Windows.Forms.ComboBox();
			this.findCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.findNextButton = new System.Windows.Forms.Button();
			this.matchCaseCheckBox = new System.Windows.Forms.CheckBox();
			this.typeCombo = new System.Windows.Forms.ComboBox();
			this.matchWholeWordCheckBox = new System.Windows.Forms.CheckBox();
			this.useWildcardsCheckBox = new System.Windows.Forms.CheckBox();
			this.replaceCombo = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.replaceButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.advancedBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.searchUpCheckbox = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.sourceButton = new System.Windows.Forms.RadioButton();
			this.targetButton = new System.Windows.Forms.RadioButton();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.replaceAllButton = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.advancedBox)).BeginInit();
			this.advancedBox.SuspendLayout();
			this.ultraExpandableGroupBoxPanel1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.tableLayoutPanel2.SetColumnSpan(this.label2, 5);
			this.label2.Name = "label2";
			// 
			// lookInCombo
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.lookInCombo, 6);
			resources.ApplyResources(this.lookInCombo, "lookInCombo");
			this.lookInCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lookInCombo.FormattingEnabled = true;
			this.lookInCombo.Items.AddRange(new object[] {
            resources.GetString("lookInCombo.Items"),
            resources.GetString("lookInCombo.Items1")});
			this.lookInCombo.Name = "lookInCombo";
			// 
			// findCombo
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.findCombo, 6);
			resources.ApplyResources(this.findCombo, "findCombo");
			this.findCombo.FormattingEnabled = true;
			this.findCombo.Name = "findCombo";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.tableLayoutPanel2.SetColumnSpan(this.label1, 5);
			this.label1.Name = "label1";
			// 
			// findNextButton
			// 
			resources.ApplyResources(this.findNextButton, "findNextButton");
			this.findNextButton.Name = "findNextButton";
			this.findNextButton.UseVisualStyleBackColor = true;
			this.findNextButton.Click += new System.EventHandler(this.findNextButton_Click);
			// 
			// matchCaseCheckBox
			// 
			resources.ApplyResources(this.matchCaseCheckBox, "matchCaseCheckBox");
			this.matchCaseCheckBox.Name = "matchCaseCheckBox";
			this.matchCaseCheckBox.UseVisualStyleBackColor = true;
			// 
			// typeCombo
			// 
			resources.ApplyResources(this.typeCombo, "typeCombo");
			this.typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.typeCombo.FormattingEnabled = true;
			this.typeCombo.Items.AddRange(new object[] {
            resources.GetString("typeCombo.Items"),
            resources.GetString("typeCombo.Items1")});
			this.typeCombo.Name = "typeCombo";
			// 
			// matchWholeWordCheckBox
			// 
			resources.ApplyResources(this.matchWholeWordCheckBox, "matchWholeWordCheckBox");
			this.matchWholeWordCheckBox.Name = "matchWholeWordCheckBox";
			this.matchWholeWordCheckBox.UseVisualStyleBackColor = true;
			// 
			// useWildcardsCheckBox
			// 
			resources.ApplyResources(this.useWildcardsCheckBox, "useWildcardsCheckBox");
			this.useWildcardsCheckBox.Name = "useWildcardsCheckBox";
			this.useWildcardsCheckBox.UseVisualStyleBackColor = true;
			this.useWildcardsCheckBox.CheckedChanged += new System.EventHandler(this.useWildcardsCheckBox_CheckedChanged);
			// 
			// replaceCombo
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.replaceCombo, 6);
			resources.ApplyResources(this.replaceCombo, "replaceCombo");
			this.replaceCombo.FormattingEnabled = true;
			this.replaceCombo.Name = "replaceCombo";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.tableLayoutPanel2.SetColumnSpan(this.label3, 5);
			this.label3.Name = "label3";
			// 
			// replaceButton
			// 
			resources.ApplyResources(this.replaceButton, "replaceButton");
			this.replaceButton.Name = "replaceButton";
			this.replaceButton.UseVisualStyleBackColor = true;
			this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Name = "closeButton";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// advancedBox
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.advancedBox, 6);
			this.advancedBox.Controls.Add(this.ultraExpandableGroupBoxPanel1);
			resources.ApplyResources(this.advancedBox, "advancedBox");
			this.advancedBox.ExpandedSize = new System.Drawing.Size(389, 144);
			this.advancedBox.Name = "advancedBox";
			this.advancedBox.ExpandedStateChanged += new System.EventHandler(this.advancedBox_ExpandedStateChanged);
			//
			// ultraExpandableGroupBoxPanel1
			//
			resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
			this.ultraExpandableGroupBoxPanel1.Controls.Add(this.tableLayoutPanel1);
			this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.matchCaseCheckBox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.matchWholeWordCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.typeCombo, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.useWildcardsCheckBox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.searchUpCheckbox, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// searchUpCheckbox
			// 
			resources.ApplyResources(this.searchUpCheckbox, "searchUpCheckbox");
			this.searchUpCheckbox.Name = "searchUpCheckbox";
			this.searchUpCheckbox.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.advancedBox, 0, 7);
			this.tableLayoutPanel2.Controls.Add(this.replaceButton, 2, 9);
			this.tableLayoutPanel2.Controls.Add(this.findNextButton, 1, 9);
			this.tableLayoutPanel2.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.replaceCombo, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.label2, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.findCombo, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.lookInCombo, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 6);
			this.tableLayoutPanel2.Controls.Add(this.buttonHelp, 5, 9);
			this.tableLayoutPanel2.Controls.Add(this.closeButton, 4, 9);
			this.tableLayoutPanel2.Controls.Add(this.replaceAllButton, 3, 9);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel3, 6);
			this.tableLayoutPanel3.Controls.Add(this.sourceButton, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.targetButton, 1, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// sourceButton
			// 
			resources.ApplyResources(this.sourceButton, "sourceButton");
			this.sourceButton.Name = "sourceButton";
			this.sourceButton.TabStop = true;
			this.sourceButton.UseVisualStyleBackColor = true;
			this.sourceButton.CheckedChanged += new System.EventHandler(this.sourceButton_CheckedChanged);
			// 
			// targetButton
			// 
			resources.ApplyResources(this.targetButton, "targetButton");
			this.targetButton.Name = "targetButton";
			this.targetButton.TabStop = true;
			this.targetButton.UseVisualStyleBackColor = true;
			this.targetButton.CheckedChanged += new System.EventHandler(this.targetButton_CheckedChanged);
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// replaceAllButton
			// 
			resources.ApplyResources(this.replaceAllButton, "replaceAllButton");
			this.replaceAllButton.Name = "replaceAllButton";
			this.replaceAllButton.UseVisualStyleBackColor = true;
			this.replaceAllButton.Click += new System.EventHandler(this.replaceAllButton_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// ReplaceControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel2);
			this.Name = "ReplaceControl";
			((System.ComponentModel.ISupportInitialize)(this.advancedBox)).EndInit();
			this.advancedBox.ResumeLayout(false);
			this.advancedBox.PerformLayout();
			this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
			this.ultraExpandableGroupBoxPanel1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
