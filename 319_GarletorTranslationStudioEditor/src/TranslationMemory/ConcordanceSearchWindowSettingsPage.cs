/*
 * Builds the page's control on first request, filled from the editor's concordance window
 * preferences, and passes reset and save on to it; before that, both do nothing.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// Options page that edits the editor's ConcordanceSearchWindowPreferences through a lazily built control.
	/// </summary>
	internal class ConcordanceSearchWindowSettingsPage : AbstractSettingsPage
	{
		private readonly IEditorPreferences _editorPreferences;
		private ConcordanceSearchWindowSettingsPageControl _control;

		public ConcordanceSearchWindowSettingsPage(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		public override object GetControl()
		{
			if (_control == null)
			{
				_control = new ConcordanceSearchWindowSettingsPageControl
				{
					ConcordanceSearchWindowPreferences = _editorPreferences.ConcordanceSearchWindowPreferences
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
				// Cleared so that a later GetControl builds and fills a new control instead of
				// returning the disposed one.
				_control = null;
			}
		}
	}
}
