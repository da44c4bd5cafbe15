/*
 * Builds the control on the first GetControl call, bound to the editor preferences' window
 * settings. ResetToDefaults and Save forward to the control and do nothing before it exists.
 * Dispose drops the control, so a later GetControl builds a fresh one.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// Options page that edits the editor's TranslationMemoryWindowSettings through a lazily built control.
	/// </summary>
	internal class TranslationMemoryWindowSettingsPage : AbstractSettingsPage
	{
		private readonly IEditorPreferences _editorPreferences;
		private TranslationMemoryWindowSettingsPageControl _control;

		public TranslationMemoryWindowSettingsPage(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		public override object GetControl()
		{
			if (_control == null)
			{
				// Assigning the settings fills the control from their current values.
				_control = new TranslationMemoryWindowSettingsPageControl
				{
					TranslationMemoryWindowSettings = _editorPreferences.TranslationMemoryWindowSettings
				};
			}
			return _control;
		}

		public override void ResetToDefaults()
		{
			_control?.ResetToDefaults();
		}

		public override void Save()
		{
			_control?.Save();
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}
	}
}
