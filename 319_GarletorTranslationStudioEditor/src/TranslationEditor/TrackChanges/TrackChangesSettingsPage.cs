/*
 * Builds its control lazily: the checkbox starts from the stored review mode setting, Save writes
 * the box's state back, ResetToDefaults unchecks it, and Dispose drops the control so the next
 * GetControl builds it afresh from what is stored.
 */
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges
{
	/// <summary>
	/// The track changes settings page: whether changes are tracked in documents opened for review, kept in the user's
	/// track changes settings group.
	/// </summary>
	internal class TrackChangesSettingsPage : AbstractSettingsPage
	{
		private readonly IEditorPreferences _editorPreferences;
		private CheckBox _reviewModeCheckBox;
		private UserControl _control;

		public TrackChangesSettingsPage(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		public override object GetControl()
		{
			// The control is built once and reused, so later calls keep the user's unsaved check
			// state.
			if (_control == null)
			{
				_reviewModeCheckBox = new CheckBox
				{
					Name = "_reviewModeCheckBox",
					Text = "Track changes in documents opened for review",
					AutoSize = true,
					Checked = _editorPreferences.TrackChangesUserSettings.GetSetting<bool>(TrackChangesSettings.ReviewModeSetting).Value
				};
				_control = new UserControl();
				_control.Controls.Add(_reviewModeCheckBox);
			}
			return _control;
		}

		public override void ResetToDefaults()
		{
			if (_reviewModeCheckBox != null)
			{
				// False matches the review mode default of the settings group.
				_reviewModeCheckBox.Checked = false;
			}
		}

		public override void Save()
		{
			// Before GetControl has run there is no checkbox, so nothing is written.
			if (_reviewModeCheckBox != null)
			{
				_editorPreferences.TrackChangesUserSettings.GetSetting<bool>(TrackChangesSettings.ReviewModeSetting).Value = _reviewModeCheckBox.Checked;
			}
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
				// Clearing the checkbox makes Save and ResetToDefaults do nothing until the
				// control is rebuilt.
				_reviewModeCheckBox = null;
			}
		}
	}
}
