/*
 * Connects the editor preferences to GeneralEditorSettingsPageControl. GetControl builds the
 * control once and fills it from the preferences, ResetToDefaults writes fixed values onto that
 * control, Save copies the control's values back, and Dispose releases it. Three of the values
 * live in the translatable document editor settings and are written through their Value; the other
 * three are plain preference properties.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Shared
{
	/// <summary>
	/// The editor's general settings page: the document editor's display and opening settings and the editor's own
	/// preferences, edited through <see cref="GeneralEditorSettingsPageControl"/>.
	/// </summary>
	internal class GeneralEditorSettingsPage : AbstractSettingsPage
	{
		private readonly IEditorPreferences _editorPreferences;
		private GeneralEditorSettingsPageControl _control;

		public GeneralEditorSettingsPage(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		public override object GetControl()
		{
			// The control is built lazily and cached, so later calls return the same instance with
			// whatever the user changed, not values reread from the preferences.
			if (_control == null)
			{
				ITranslatableDocumentEditorSettings settings = _editorPreferences.TranslatableDocumentEditorSettings;
				_control = new GeneralEditorSettingsPageControl
				{
					ShowWhitespaceCharacters = settings.ShowWhitespaceCharacters.Value,
					HideFileTags = settings.HideFileTags.Value,
					CopySourceToTargetOnOpen = settings.CopySourceToTargetOnOpen.Value,
					AutoScrollSource = _editorPreferences.AutoScrollSource,
					EnableTagProtection = _editorPreferences.EnableTagProtection,
					RestoreEditingSessionAction = _editorPreferences.RestoreEditingSessionAction
				};
			}
			return _control;
		}

		/// <summary>
		/// Puts the defaults of the settings groups on the control; they are kept on save.
		/// </summary>
		public override void ResetToDefaults()
		{
			_control.ShowWhitespaceCharacters = false;
			_control.HideFileTags = false;
			_control.CopySourceToTargetOnOpen = false;
			_control.AutoScrollSource = true;
			_control.EnableTagProtection = false;
			_control.RestoreEditingSessionAction = RestoreEditingSessionAction.AlwaysAsk;
		}

		public override void Save()
		{
			// Without a control nothing has been edited, so the preferences are left as they are.
			if (_control == null)
			{
				return;
			}
			ITranslatableDocumentEditorSettings settings = _editorPreferences.TranslatableDocumentEditorSettings;
			settings.ShowWhitespaceCharacters.Value = _control.ShowWhitespaceCharacters;
			settings.HideFileTags.Value = _control.HideFileTags;
			settings.CopySourceToTargetOnOpen.Value = _control.CopySourceToTargetOnOpen;
			_editorPreferences.AutoScrollSource = _control.AutoScrollSource;
			_editorPreferences.EnableTagProtection = _control.EnableTagProtection;
			_editorPreferences.RestoreEditingSessionAction = _control.RestoreEditingSessionAction;
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				// Clearing the field lets a later GetControl build and fill a fresh control.
				_control = null;
			}
		}
	}
}
