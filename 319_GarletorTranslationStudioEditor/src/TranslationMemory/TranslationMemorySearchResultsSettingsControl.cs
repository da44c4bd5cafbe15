using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// What the settings pages of the translation memory and concordance windows share: the field values shown with a
	/// result (and how many) and the white space characters. The page's own settings are added below them.
	/// </summary>
	public class TranslationMemorySearchResultsSettingsControl : UserControl
	{
		private readonly CheckBox _showFieldValuesCheckBox;
		private readonly NumericUpDown _numberOfFieldValuesUpDown;
		private readonly CheckBox _showWhitespaceCharactersCheckBox;

		public TranslationMemorySearchResultsSettingsControl()
		{
			SettingsLayout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
			_showFieldValuesCheckBox = AddCheckBox("_showFieldValuesCheckBox", "Show field values");
			SettingsLayout.Controls.Add(new Label { Text = "Number of field values to show:", AutoSize = true });
			_numberOfFieldValuesUpDown = new NumericUpDown { Name = "_numberOfFieldValuesUpDown", Minimum = 1, Maximum = 100 };
			SettingsLayout.Controls.Add(_numberOfFieldValuesUpDown);
			_showWhitespaceCharactersCheckBox = AddCheckBox("_showWhitespaceCharactersCheckBox", "Show white space characters");
			Controls.Add(SettingsLayout);
		}

		protected FlowLayoutPanel SettingsLayout { get; }

		protected CheckBox AddCheckBox(string name, string text)
		{
			var checkBox = new CheckBox { Name = name, Text = text, AutoSize = true };
			SettingsLayout.Controls.Add(checkBox);
			return checkBox;
		}

		/// <summary>
		/// Shows the shared settings of a window's preferences.
		/// </summary>
		protected void ShowSearchResultsPreferences(ITranslationMemorySearchResultsPreferences preferences)
		{
			_showFieldValuesCheckBox.Checked = preferences.ShowFieldValues.Value;
			_numberOfFieldValuesUpDown.Value = System.Math.Max(_numberOfFieldValuesUpDown.Minimum, System.Math.Min(_numberOfFieldValuesUpDown.Maximum, preferences.NumberOfFieldValuesToDisplay.Value));
			_showWhitespaceCharactersCheckBox.Checked = preferences.ShowWhitespaceCharacters.Value;
		}

		protected void SaveSearchResultsPreferences(ITranslationMemorySearchResultsPreferences preferences)
		{
			preferences.ShowFieldValues.Value = _showFieldValuesCheckBox.Checked;
			preferences.NumberOfFieldValuesToDisplay.Value = (int)_numberOfFieldValuesUpDown.Value;
			preferences.ShowWhitespaceCharacters.Value = _showWhitespaceCharactersCheckBox.Checked;
		}

		/// <summary>
		/// The shared settings' defaults (those of the windows' preferences groups).
		/// </summary>
		protected void ResetSearchResultsPreferences()
		{
			_showFieldValuesCheckBox.Checked = true;
			_numberOfFieldValuesUpDown.Value = 3;
			_showWhitespaceCharactersCheckBox.Checked = false;
		}
	}
}
