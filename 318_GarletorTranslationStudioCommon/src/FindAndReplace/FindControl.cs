/*
 * A find tab that keeps Find Next enabled only while the text is non-empty and, for regular
 * expressions, parses. Find Next builds a FindEventArgs from the controls, raises FindInvoked and
 * moves the text to the top of the combo's history. LoadSettings and SaveSettings move values
 * between the controls and FindAndReplacePreferences. StateChanged tells the dialog the advanced
 * panel was shown or hidden, so it can resize.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// The find tab of the find and replace dialog: the text to find, the side to search (where the view lets the
	/// source be searched) and, among the advanced options, case, whole words, direction and wildcards or regular
	/// expressions. Find Next raises <see cref="FindInvoked"/>.
	/// </summary>
	public class FindControl : UserControl, IFindAndReplaceTab
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel layout;
		private Label findLabel;
		private ComboBox findCombo;
		private RadioButton sourceButton;
		private RadioButton targetButton;
		private CheckBox advancedCheckBox;
		private FlowLayoutPanel advancedPanel;
		private CheckBox matchCaseCheckBox;
		private CheckBox matchWholeWordCheckBox;
		private CheckBox searchUpCheckBox;
		private CheckBox useWildcardsCheckBox;
		private ComboBox typeCombo;
		private Button findNextButton;
		private Button closeButton;
		private ErrorProvider errorProvider;

		public event EventHandler<FindEventArgs> FindInvoked;
		public event EventHandler StateChanged;

		public FindControl()
		{
			InitializeComponent();
			// The type combo starts on wildcards and stays disabled until the wildcards box is
			// checked; the handler below turns it back on.
			typeCombo.SelectedIndex = 0;
			typeCombo.Enabled = false;
			// Any change to the text, the type or the wildcards box checks the text again.
			findCombo.TextChanged += (sender, e) => EnableFindButton();
			typeCombo.SelectedIndexChanged += (sender, e) => EnableFindButton();
			useWildcardsCheckBox.CheckedChanged += (sender, e) =>
			{
				typeCombo.Enabled = useWildcardsCheckBox.Checked;
				EnableFindButton();
			};
			advancedCheckBox.CheckedChanged += (sender, e) =>
			{
				advancedPanel.Visible = advancedCheckBox.Checked;
				StateChanged?.Invoke(this, EventArgs.Empty);
			};
			findNextButton.Click += (sender, e) => FindNext();
			// The close button also has DialogResult Cancel, and the dialog uses it as its
			// CancelButton.
			closeButton.Click += (sender, e) => ParentForm?.Close();
			EnableFindButton();
		}

		/// <summary>
		/// Whether the source can be searched; when not, the target is, and the source and target buttons are hidden.
		/// </summary>
		public bool CanSearchSource { get; set; } = true;

		public bool Expanded => advancedCheckBox.Checked;

		/// <summary>
		/// FindAndReplaceDialog.FitTo adds the tab strip's height and 8 more pixels to this height.
		/// </summary>
		public int ContentHeight => layout.PreferredSize.Height + 6;

		public void Expand(bool expanded)
		{
			advancedCheckBox.Checked = expanded;
		}

		public void LoadSettings(FindAndReplacePreferences preferences, bool? selectTargetSearch, string prepopulateSearchString, string prepopulateSelectionString)
		{
			findCombo.Items.Clear();
			findCombo.Items.AddRange(preferences.PastCriteria);
			// The first non-empty text wins: the selection, then the given search text, then the
			// last saved one; a selection of "" with a search text of "cat" shows "cat".
			var text = !string.IsNullOrEmpty(prepopulateSelectionString) ? prepopulateSelectionString
				: !string.IsNullOrEmpty(prepopulateSearchString) ? prepopulateSearchString : preferences.Criterion;
			findCombo.Text = text;

			// The target is forced when the source can't be searched; otherwise an explicit choice
			// wins over the saved side. The dialog passes null, so the saved side decides.
			targetButton.Checked = !CanSearchSource || (selectTargetSearch ?? preferences.Target == FindTarget.Target);
			sourceButton.Checked = !targetButton.Checked;
			sourceButton.Visible = targetButton.Visible = CanSearchSource;

			matchCaseCheckBox.Checked = preferences.MatchCase;
			matchWholeWordCheckBox.Checked = preferences.MatchWholeWord;
			searchUpCheckBox.Checked = preferences.SearchUp;
			// Checking the box fires its handler, which enables the type combo before the saved
			// index is applied.
			useWildcardsCheckBox.Checked = preferences.Type != FindType.PlainText;
			typeCombo.SelectedIndex = preferences.TypeComboSelection;
			EnableFindButton();
		}

		public void SaveSettings(FindAndReplacePreferences preferences)
		{
			// The history is saved in the combo's order, most recent first, since FindNext puts
			// each text at index 0.
			var pastCriteria = new string[findCombo.Items.Count];
			findCombo.Items.CopyTo(pastCriteria, 0);
			preferences.Criterion = findCombo.Text;
			preferences.PastCriteria = pastCriteria;
			preferences.Target = sourceButton.Checked ? FindTarget.Source : FindTarget.Target;
			preferences.MatchCase = matchCaseCheckBox.Checked;
			preferences.MatchWholeWord = matchWholeWordCheckBox.Checked;
			preferences.SearchUp = searchUpCheckBox.Checked;
			// Type and combo index are saved apart, so the wildcards or regular expressions choice
			// survives while wildcards are off.
			preferences.Type = SelectedType;
			preferences.TypeComboSelection = typeCombo.SelectedIndex;
		}

		public void Activate()
		{
			findCombo.Focus();
			ActiveControl = findCombo;
			findCombo.SelectAll();
		}

		public IButtonControl GetCloseButton()
		{
			return closeButton;
		}

		public IButtonControl GetFindButton()
		{
			return findNextButton;
		}

		/// <summary>
		/// Finds the next match of the text, as Find Next does.
		/// </summary>
		public void FindNext()
		{
			// Called directly or through the button, nothing happens while no one listens or the
			// button is disabled by an empty text or a regular expression that doesn't parse.
			if (FindInvoked == null || !findNextButton.Enabled)
			{
				return;
			}
			// The scope is always all segments from this tab.
			var args = new FindEventArgs(FindScope.AllSegments, sourceButton.Checked ? FindTarget.Source : FindTarget.Target, findCombo.Text)
			{
				CaseSensitive = matchCaseCheckBox.Checked,
				MatchWholeWord = matchWholeWordCheckBox.Checked,
				SearchUp = searchUpCheckBox.Checked,
				Type = SelectedType
			};
			FindInvoked(this, args);

			// The text found goes to the top of the ones found before.
			var text = findCombo.Text;
			// Removing before inserting moves a repeated text to the top instead of listing it
			// twice; the text is set again so the box keeps showing it after the list changes.
			findCombo.Items.Remove(text);
			findCombo.Items.Insert(0, text);
			findCombo.Text = text;
			// Trims the history from its end: with a MaxDropDownItems of 8, a ninth text pushes
			// out the one now at index 8.
			while (findCombo.Items.Count > findCombo.MaxDropDownItems)
			{
				findCombo.Items.RemoveAt(findCombo.MaxDropDownItems);
			}
		}

		/// <summary>
		/// Plain text unless the wildcards box is checked; then index 0 means wildcards and any
		/// other index regular expressions.
		/// </summary>
		private FindType SelectedType => !useWildcardsCheckBox.Checked ? FindType.PlainText : typeCombo.SelectedIndex == 0 ? FindType.Wildcard : FindType.Regex;

		/// <summary>
		/// Find Next needs a text, and a regular expression that parses.
		/// </summary>
		private void EnableFindButton()
		{
			bool valid = findCombo.Text.Length > 0;
			// The last error is cleared first, so it only stays while the current text fails.
			errorProvider.SetError(findCombo, string.Empty);
			if (valid && SelectedType == FindType.Regex)
			{
				try
				{
					// The validator's constructor throws an ArgumentException for a pattern that
					// doesn't parse; its message is shown next to the find box.
					new RegexStringValidator(findCombo.Text);
				}
				catch (ArgumentException e)
				{
					errorProvider.SetError(findCombo, string.Format(StringResources.FindAndReplaceProvider_RegularExpressionError, e.Message));
					valid = false;
				}
			}
			findNextButton.Enabled = valid;
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			GlobalServices.HelpService.ShowContextHelp("Find_and_Replace");
			// The help topic is shown and the request marked handled before the base handler runs.
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Resources are applied by each control's Name, so a name must match its resource keys.
		/// The buttons flow right to left, so the close button, added first, sits rightmost.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FindControl));
			layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoSize = true };
			findLabel = new Label { Name = "findLabel" };
			findCombo = new ComboBox { Name = "findCombo", FormattingEnabled = true };
			sourceButton = new RadioButton { Name = "sourceButton" };
			targetButton = new RadioButton { Name = "targetButton" };
			advancedCheckBox = new CheckBox { Name = "advancedCheckBox" };
			advancedPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Visible = false };
			matchCaseCheckBox = new CheckBox { Name = "matchCaseCheckBox" };
			matchWholeWordCheckBox = new CheckBox { Name = "matchWholeWordCheckBox" };
			searchUpCheckBox = new CheckBox { Name = "searchUpCheckBox" };
			useWildcardsCheckBox = new CheckBox { Name = "useWildcardsCheckBox" };
			typeCombo = new ComboBox { Name = "typeCombo", DropDownStyle = ComboBoxStyle.DropDownList };
			findNextButton = new Button { Name = "findNextButton", UseVisualStyleBackColor = true };
			closeButton = new Button { Name = "closeButton", UseVisualStyleBackColor = true, DialogResult = DialogResult.Cancel };
			errorProvider = new ErrorProvider(components) { ContainerControl = this };
			SuspendLayout();
			foreach (Control control in new Control[] { findLabel, findCombo, sourceButton, targetButton, advancedCheckBox, matchCaseCheckBox,
				matchWholeWordCheckBox, searchUpCheckBox, useWildcardsCheckBox, typeCombo, findNextButton, closeButton })
			{
				resources.ApplyResources(control, control.Name);
			}
			typeCombo.Items.AddRange(new object[] { resources.GetString("typeCombo.Items"), resources.GetString("typeCombo.Items1") });
			var sides = new FlowLayoutPanel { AutoSize = true };
			sides.Controls.AddRange(new Control[] { sourceButton, targetButton });
			advancedPanel.Controls.AddRange(new Control[] { matchCaseCheckBox, matchWholeWordCheckBox, searchUpCheckBox, useWildcardsCheckBox, typeCombo });
			var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
			buttons.Controls.AddRange(new Control[] { closeButton, findNextButton });
			layout.Controls.AddRange(new Control[] { findLabel, findCombo, sides, advancedCheckBox, advancedPanel, buttons });
			Controls.Add(layout);
			resources.ApplyResources(this, "$this");
			Name = "FindControl";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
