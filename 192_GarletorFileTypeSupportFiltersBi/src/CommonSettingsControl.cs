/*
 * Binds a CommonSettings object to a column of check boxes and two drop-down lists. Assigning
 * Settings stores the object and calls UpdateUi, which copies each shown setting into its control.
 * Each control's change handler then writes the control's value straight back into that same
 * object, so edits apply at once with no separate save step. Two check boxes also enable or
 * disable the list beside them, and each list's selected index maps to an enum by its numeric
 * value.
 */
using System;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI
{
	public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
	{
		/// <summary>
		/// Shared by UpdateUi and every handler; while it is null, UpdateUi or any handler that
		/// runs throws NullReferenceException.
		/// </summary>
		private CommonSettings _settings;

		public CommonSettings Settings
		{
			get { return _settings; }
			set
			{
				// The field must be set before UpdateUi, because setting control values raises the
				// change handlers, which write into Settings.
				_settings = value;
				UpdateUi();
			}
		}

		public CommonSettingsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the opposite way to the handlers. Setting Checked or SelectedIndex raises a handler
		/// only when the value actually changes, and that handler writes the same value back, so
		/// the settings object ends unchanged.
		/// </summary>
		public void UpdateUi()
		{
			processWithoutCompatibilityCheck.Checked = Settings.ProcessWithoutCompatibilityCheck;
			skipAdvancedFontFormattingCheckBox.Checked = Settings.SkipAdvancedFontFormatting;
			displaySpecialCharactersAsTextCheckBox.Checked = Settings.DisplaySpecialCharactersAsText;
			segmentTextAtForcedLineBreakCheckBox.Checked = Settings.SegmentTextAtForcedLineBreak;
			removeDiscretionaryHyphensCheckBox.Checked = Settings.RemoveDiscretionaryHyphens;
			excludeIndexMarkersCheck.Checked = Settings.ExcludeIndexMarkers;
			// Setting this box before its list means a change in Checked runs the handler that
			// enables or disables the list.
			processVariablesCheckBox.Checked = Settings.ProcessVariables;
			// The enum's numeric value is used as the item index, so value 1 selects the second
			// item. The list holds two items, so any value outside 0 to 1 makes SelectedIndex
			// throw ArgumentOutOfRangeException.
			processVariablesComboBox.SelectedIndex = (int) Settings.VariableProcessType;
			processMasterPagesCheck.Checked = Settings.ProcessMasterPages;
			segmentForEntryLevelCheck.Checked = Settings.CreateSegmentForIndexEntryLevels;
			processFileInfoCheckBox.Checked = Settings.ProcessFileInfo;
			processAutoNumCheckBox.Checked = Settings.ProcessAutoNumberDefinitions;
			processElementDefCheckbox.Checked = Settings.ProcessElementDefinitions;
			processElementAttributeValuesCheckBox.Checked = Settings.ProcessElementAttributeValues;
			processHiddenConditionalCheckBox.Checked = Settings.ProcessHiddenConditionalText;
			processTextInsetsCheckBox.Checked = Settings.ProcessTextInsetContent;
			processExtCrossRefCheckBox.Checked = Settings.ProcessExternalReferences;
			processRefFormatCheckBox.Checked = Settings.ProcessCrossRefFormat;
			applyTrackChangesCheckBox.Checked = Settings.ApplyTrackChanges;
			processReferencePagesCheckBox.Checked = Settings.ProcessReferencePages;
			// This list holds three items, so only values 0 to 2 are accepted here.
			processReferencePagesComboBox.SelectedIndex = (int) Settings.ReferencePageType;
		}

		private void skipAdvancedFontFormattingCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.SkipAdvancedFontFormatting = skipAdvancedFontFormattingCheckBox.Checked;
		}

		private void displaySpecialCharactersAsTextCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.DisplaySpecialCharactersAsText = displaySpecialCharactersAsTextCheckBox.Checked;
		}

		private void segmentTextAtForcedLineBreakCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.SegmentTextAtForcedLineBreak = segmentTextAtForcedLineBreakCheckBox.Checked;
		}

		private void removeDiscretionaryHyphensCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.RemoveDiscretionaryHyphens = removeDiscretionaryHyphensCheckBox.Checked;
		}

		private void excludeIndexMarkersCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ExcludeIndexMarkers = excludeIndexMarkersCheck.Checked;
		}

		private void processVariablesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessVariables = processVariablesCheckBox.Checked;
			// The variable-type list can be changed only while variables are processed. Its last
			// chosen type stays in Settings either way.
			processVariablesComboBox.Enabled = processVariablesCheckBox.Checked;
		}

		private void processVariablesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This is the reverse of the cast in UpdateUi, so the item order must match the enum's
			// numeric values.
			Settings.VariableProcessType = (VariableProcessType) processVariablesComboBox.SelectedIndex;
		}

		private void processMasterPages_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessMasterPages = processMasterPagesCheck.Checked;
		}

		private void segmentForEntryLevelCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.CreateSegmentForIndexEntryLevels = segmentForEntryLevelCheck.Checked;
		}

		private void processFileInfoCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessFileInfo = processFileInfoCheckBox.Checked;
		}

		private void processAutoNumCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessAutoNumberDefinitions = processAutoNumCheckBox.Checked;
		}

		private void processElementDefCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessElementDefinitions = processElementDefCheckbox.Checked;
		}

		private void processElementAttributeValuesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Like the other check-box handlers, this copies one flag straight into the shared
			// settings object.
			Settings.ProcessElementAttributeValues =
				processElementAttributeValuesCheckBox.Checked;
		}

		private void processHiddenConditionalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessHiddenConditionalText = processHiddenConditionalCheckBox.Checked;
		}

		private void processTextInsetsText_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessTextInsetContent = processTextInsetsCheckBox.Checked;
		}

		private void processExtCrossRefCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessExternalReferences = processExtCrossRefCheckBox.Checked;
		}

		private void processRefFormatCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessCrossRefFormat = processRefFormatCheckBox.Checked;
		}

		private void applyTrackChangesCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ApplyTrackChanges = applyTrackChangesCheckBox.Checked;
		}
		
		private void processWithoutCompatibilityCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessWithoutCompatibilityCheck = processWithoutCompatibilityCheck.Checked;
		}
		
		private void processReferencePagesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.ProcessReferencePages = processReferencePagesCheckBox.Checked;
			// This mirrors the variables pair: the reference-page list follows this box's state.
			processReferencePagesComboBox.Enabled = processReferencePagesCheckBox.Checked;
		}

		private void processReferencePagesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index from 0 to 2 becomes the ReferencePageType with that numeric value.
			Settings.ReferencePageType = (ReferencePageType) processReferencePagesComboBox.SelectedIndex;
		}
	}
}
