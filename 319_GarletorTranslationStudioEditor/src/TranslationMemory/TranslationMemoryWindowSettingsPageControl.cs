/*
 * Adds three check boxes and a display mode list to the shared settings layout, below the shared
 * controls. Setting TranslationMemoryWindowSettings fills both the shared and the own controls
 * from one settings object. Save writes them back into that same object, while ResetToDefaults
 * changes only the controls. The setter must run before Save, because Save writes through
 * _settings.
 */
using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The translation memory window's settings page control: the document's source segment and the edit distances
	/// shown with a result, and whether a result shows the memory unit or the translation proposal.
	/// </summary>
	public class TranslationMemoryWindowSettingsPageControl : TranslationMemorySearchResultsSettingsControl
	{
		private readonly CheckBox _showDocumentSourceSegmentCheckBox;
		private readonly CheckBox _showDocumentSourceSegmentEditDistanceCheckBox;
		private readonly CheckBox _showTranslationMemorySourceSegmentEditDistanceCheckBox;
		private readonly ComboBox _displayModeComboBox;
		/// <summary>
		/// Null until the setter runs; Save dereferences it.
		/// </summary>
		private ITranslationMemoryWindowSettings _settings;

		public TranslationMemoryWindowSettingsPageControl()
		{
			_showDocumentSourceSegmentCheckBox = AddCheckBox("_showDocumentSourceSegmentCheckBox", "Show the document's source segment");
			_showDocumentSourceSegmentEditDistanceCheckBox = AddCheckBox("_showDocumentSourceSegmentEditDistanceCheckBox", "Show the differences to the document's source segment");
			_showTranslationMemorySourceSegmentEditDistanceCheckBox = AddCheckBox("_showTranslationMemorySourceSegmentEditDistanceCheckBox", "Show the differences to the memory's source segment");
			SettingsLayout.Controls.Add(new Label { Text = "Show:", AutoSize = true });
			_displayModeComboBox = new ComboBox { Name = "_displayModeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
			// The list items are the enum values themselves. This lets SelectedItem match a
			// settings value and be unboxed again in Save.
			foreach (TranslationMemorySearchResultDisplayMode mode in Enum.GetValues(typeof(TranslationMemorySearchResultDisplayMode)))
			{
				_displayModeComboBox.Items.Add(mode);
			}
			SettingsLayout.Controls.Add(_displayModeComboBox);
		}

		/// <summary>
		/// The settings shown; setting them fills the control.
		/// </summary>
		public ITranslationMemoryWindowSettings TranslationMemoryWindowSettings
		{
			get => _settings;
			set
			{
				_settings = value;
				// The shared part is filled first. A null value fails here, at its first member
				// access.
				ShowSearchResultsPreferences(value);
				_showDocumentSourceSegmentCheckBox.Checked = value.ShowDocumentSourceSegment;
				_showDocumentSourceSegmentEditDistanceCheckBox.Checked = value.ShowDocumentSourceSegmentEditDistance;
				_showTranslationMemorySourceSegmentEditDistanceCheckBox.Checked = value.ShowTranslationMemorySourceSegmentEditDistance;
				_displayModeComboBox.SelectedItem = value.DisplayMode;
			}
		}

		public void Save()
		{
			// Every write goes straight into the settings object that was given to the setter.
			SaveSearchResultsPreferences(_settings);
			_settings.ShowDocumentSourceSegment = _showDocumentSourceSegmentCheckBox.Checked;
			_settings.ShowDocumentSourceSegmentEditDistance = _showDocumentSourceSegmentEditDistanceCheckBox.Checked;
			_settings.ShowTranslationMemorySourceSegmentEditDistance = _showTranslationMemorySourceSegmentEditDistanceCheckBox.Checked;
			// With no selection, SelectedItem is null, the pattern fails, and DisplayMode keeps
			// its stored value.
			if (_displayModeComboBox.SelectedItem is TranslationMemorySearchResultDisplayMode displayMode)
			{
				_settings.DisplayMode = displayMode;
			}
		}

		/// <summary>
		/// Changes only the controls; the settings keep their values until Save.
		/// </summary>
		public void ResetToDefaults()
		{
			ResetSearchResultsPreferences();
			// These values match the defaults in TranslationMemoryWindowSettings.GetDefaultValue,
			// so the two must be kept in step.
			_showDocumentSourceSegmentCheckBox.Checked = false;
			_showDocumentSourceSegmentEditDistanceCheckBox.Checked = false;
			_showTranslationMemorySourceSegmentEditDistanceCheckBox.Checked = false;
			_displayModeComboBox.SelectedItem = TranslationMemorySearchResultDisplayMode.DisplayMemoryUnit;
		}
	}
}
