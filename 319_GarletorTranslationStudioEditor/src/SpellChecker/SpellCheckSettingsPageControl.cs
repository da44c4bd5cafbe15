/*
 * Builds its layout in code: a top-down, scrolling flow panel holding the spell checker list, the
 * clear button and eight check boxes. The list holds the extension objects themselves, so
 * SelectedSpellChecker hands back the extension that was put in. Each bool property reads and
 * writes its box's Checked state directly, with no copy kept. The host must fill
 * ListSpellCheckerExtensions before setting SelectedSpellChecker, because clearing the items drops
 * the selection. The button's handler works on whichever checker is selected at click time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.SpellChecking.Api;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	/// <summary>
	/// The spell check page's control: the spell checker chosen among the extensions, the check options and the
	/// clearing of the chosen checker's ignore-all list. It only shows values; the page reads them back on save.
	/// </summary>
	public class SpellCheckSettingsPageControl : UserControl
	{
		private readonly ComboBox _spellCheckerComboBox;
		private readonly Button _clearIgnoreAllListButton;
		private readonly CheckBox _enableOnTheFlySpellCheckCheckBox;
		private readonly CheckBox _ignoreUppercaseWordsCheckBox;
		private readonly CheckBox _ignoreWordsWithNumbersCheckBox;
		private readonly CheckBox _ignoreUrisAndFilesCheckBox;
		private readonly CheckBox _ignoreEmailAddressesCheckBox;
		private readonly CheckBox _skipLockedSegmentsCheckBox;
		private readonly CheckBox _skipHundredPercentMatchSegmentsCheckBox;
		private readonly CheckBox _skipContextMatchSegmentsCheckBox;

		public SpellCheckSettingsPageControl()
		{
			var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
			layout.Controls.Add(new Label { Text = "Spell checker:", AutoSize = true });
			// DropDownList limits the box to picking an item, and DisplayMember "Name" shows each
			// extension by its Name property.
			_spellCheckerComboBox = new ComboBox { Name = "_spellCheckerComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250, DisplayMember = "Name" };
			layout.Controls.Add(_spellCheckerComboBox);
			_clearIgnoreAllListButton = new Button { Name = "_clearIgnoreAllListButton", Text = "Clear ignore-all list", AutoSize = true };
			_clearIgnoreAllListButton.Click += ClearIgnoreAllListButton_Click;
			layout.Controls.Add(_clearIgnoreAllListButton);
			// The boxes stack in call order under the button, because the flow panel adds controls
			// top-down.
			_enableOnTheFlySpellCheckCheckBox = AddCheckBox(layout, "_enableOnTheFlySpellCheckCheckBox", "Check spelling as you type");
			_ignoreUppercaseWordsCheckBox = AddCheckBox(layout, "_ignoreUppercaseWordsCheckBox", "Ignore words in uppercase");
			_ignoreWordsWithNumbersCheckBox = AddCheckBox(layout, "_ignoreWordsWithNumbersCheckBox", "Ignore words with numbers");
			_ignoreUrisAndFilesCheckBox = AddCheckBox(layout, "_ignoreUrisAndFilesCheckBox", "Ignore Internet and file addresses");
			_ignoreEmailAddressesCheckBox = AddCheckBox(layout, "_ignoreEmailAddressesCheckBox", "Ignore e-mail addresses");
			_skipLockedSegmentsCheckBox = AddCheckBox(layout, "_skipLockedSegmentsCheckBox", "Skip locked segments");
			_skipHundredPercentMatchSegmentsCheckBox = AddCheckBox(layout, "_skipHundredPercentMatchSegmentsCheckBox", "Skip 100% matches");
			_skipContextMatchSegmentsCheckBox = AddCheckBox(layout, "_skipContextMatchSegmentsCheckBox", "Skip context matches");
			// Only the flow panel is a direct child: Dock Fill sizes it to the control, and
			// AutoScroll scrolls when the boxes don't fit.
			Controls.Add(layout);
		}

		/// <summary>
		/// Write-only. Each set replaces all items, and null leaves the list empty. Items.Clear
		/// also clears the selection, so a selection made before this is lost.
		/// </summary>
		public List<ISpellCheckerExtension> ListSpellCheckerExtensions
		{
			set
			{
				_spellCheckerComboBox.Items.Clear();
				if (value != null)
				{
					foreach (ISpellCheckerExtension extension in value)
					{
						_spellCheckerComboBox.Items.Add(extension);
					}
				}
			}
		}

		/// <summary>
		/// The getter gives null when nothing is selected. The setter picks the item by lookup in
		/// Items, so set the list first.
		/// </summary>
		public ISpellCheckerExtension SelectedSpellChecker
		{
			get => _spellCheckerComboBox.SelectedItem as ISpellCheckerExtension;
			set => _spellCheckerComboBox.SelectedItem = value;
		}

		public bool EnableOnTheFlySpellCheck
		{
			get => _enableOnTheFlySpellCheckCheckBox.Checked;
			set => _enableOnTheFlySpellCheckCheckBox.Checked = value;
		}

		public bool IgnoreUppercaseWords
		{
			get => _ignoreUppercaseWordsCheckBox.Checked;
			set => _ignoreUppercaseWordsCheckBox.Checked = value;
		}

		public bool IgnoreWordsWithNumbers
		{
			get => _ignoreWordsWithNumbersCheckBox.Checked;
			set => _ignoreWordsWithNumbersCheckBox.Checked = value;
		}

		public bool IgnoreUrisAndFiles
		{
			get => _ignoreUrisAndFilesCheckBox.Checked;
			set => _ignoreUrisAndFilesCheckBox.Checked = value;
		}

		public bool IgnoreEmailAddresses
		{
			get => _ignoreEmailAddressesCheckBox.Checked;
			set => _ignoreEmailAddressesCheckBox.Checked = value;
		}

		public bool SkipLockedSegments
		{
			get => _skipLockedSegmentsCheckBox.Checked;
			set => _skipLockedSegmentsCheckBox.Checked = value;
		}

		public bool SkipHundredPercentMatchSegments
		{
			get => _skipHundredPercentMatchSegmentsCheckBox.Checked;
			set => _skipHundredPercentMatchSegmentsCheckBox.Checked = value;
		}

		public bool SkipContextMatchSegments
		{
			get => _skipContextMatchSegmentsCheckBox.Checked;
			set => _skipContextMatchSegmentsCheckBox.Checked = value;
		}

		/// <summary>
		/// Returns the box so the constructor can keep it in its field, and the order of calls is
		/// the order shown.
		/// </summary>
		private static CheckBox AddCheckBox(Control parent, string name, string text)
		{
			var checkBox = new CheckBox { Name = name, Text = text, AutoSize = true };
			parent.Controls.Add(checkBox);
			return checkBox;
		}

		/// <summary>
		/// Clears the ignore-all list of the spell checker chosen, once the user confirms; says so when it is empty.
		/// </summary>
		private void ClearIgnoreAllListButton_Click(object sender, EventArgs e)
		{
			ISpellCheckerExtension spellChecker = SelectedSpellChecker;
			// With nothing selected, the click does nothing.
			if (spellChecker == null)
			{
				return;
			}
			// An empty list gets an information box titled with the checker's name, with no
			// confirmation.
			if (spellChecker.IsIgnoreAllListEmpty)
			{
				MessageBox.Show(this, StringResources.SpellCheckSettingsPageControl_IgnoreAllListAlreadyEmpty, spellChecker.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Only Yes clears the list. The success box comes after ClearIgnoreAllList, so it
			// isn't shown if that call throws.
			if (MessageBox.Show(this, StringResources.SpellCheckSettingsPageControl_ConfirmClearIgnoreAllList, spellChecker.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				spellChecker.ClearIgnoreAllList();
				MessageBox.Show(this, StringResources.SpellCheckSettingsPageControl_SuccessfullyClearedIgnoreAllList, spellChecker.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
