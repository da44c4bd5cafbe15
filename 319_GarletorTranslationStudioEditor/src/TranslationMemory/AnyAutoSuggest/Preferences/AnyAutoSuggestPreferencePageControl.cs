/*
 * User control that exposes each AnyAutoSuggest setting as a typed property, each backed directly
 * by one of its designer-created controls. Reads and writes go straight to the check boxes, text
 * boxes and numeric up-downs. Its ValidateChildren adds a confirmation step before the normal
 * validation.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences
{
	public partial class AnyAutoSuggestPreferencePageControl : UserControl
	{
		public AnyAutoSuggestPreferencePageControl()
		{
			InitializeComponent();
		}

		public string MachineTranslationCreatedByUsers
		{
			get => _machineTranslationCreatedByUsersTextBox.Text;
            set => _machineTranslationCreatedByUsersTextBox.Text = value;
        }

		public string ChunkInfoTag
		{
			get => _chunkTagNamesTextBox.Text;
            set => _chunkTagNamesTextBox.Text = value;
        }

		public bool EnableExactTranslationMemoryMatch
		{
			get => _enableExactTranslationMemoryMatchCheckBox.Checked;
            set => _enableExactTranslationMemoryMatchCheckBox.Checked = value;
        }

		public bool EnableFuzzyTranslationMemoryMatch
		{
			get => _enableFuzzyTranslationMemoryMatchCheckBox.Checked;
            set => _enableFuzzyTranslationMemoryMatchCheckBox.Checked = value;
        }

		public bool EnableMachineTranslation
		{
			get => _enableMachineTranslationCheckBox.Checked;
            set => _enableMachineTranslationCheckBox.Checked = value;
        }

		public bool EnableConcordanceMatch
		{
			get => _enableConcordanceCheckBox.Checked;
            set => _enableConcordanceCheckBox.Checked = value;
        }

		/// <summary>
		/// This is exposed so the settings page can subscribe to CheckedChanged.
		/// </summary>
		public CheckBox EnableConcordanceCheckBox => _enableConcordanceCheckBox;

		public int MinTokenCount
		{
			get => (int)_minTokenLengthNumericUpDown.Value;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range. Its
            // minimum is 1, as set in InitializeComponent, so assigning 0 throws.
            set => _minTokenLengthNumericUpDown.Value = value;
        }
		public int MinPrefixLength
		{
			get => (int)_minPrefixLengthNumericUpDown.Value;
            set => _minPrefixLengthNumericUpDown.Value = value;
        }

		public override bool ValidateChildren()
		{
			// The warning is shown only when all four categories are off. Answering No returns
			// false, so the page's input is rejected; answering Yes continues to the base
			// validation.
			if (!EnableConcordanceMatch
				&& !EnableExactTranslationMemoryMatch
				&& !EnableFuzzyTranslationMemoryMatch
				&& !EnableMachineTranslation
				&& GlobalServices.MessageService.ShowYesNoWarning(StringResources.AnyAutoSuggest_NoTranslationCategoriesSelected) == Buttons.No)
				return false; // Action aborted by the user

			return base.ValidateChildren();
		}
    }
}
