using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// The editor fonts page: the font each language is shown in (the user's language font settings), edited in
	/// <see cref="EditorFontsSettingsPageControl"/>.
	/// </summary>
	internal class EditorFontsSettingsPage : AbstractSettingsPage
	{
		private readonly IEditorPreferences _editorPreferences;
		private EditorFontsSettingsPageControl _control;

		public EditorFontsSettingsPage(IEditorPreferences editorPreferences)
		{
			_editorPreferences = editorPreferences;
		}

		public override object GetControl()
		{
			if (_control == null)
			{
				_control = new EditorFontsSettingsPageControl
				{
					LanguageFonts = _editorPreferences.LanguageFontSettings.LanguageFonts.ToDictionary(pair => pair.Key, pair => pair.Value.Value)
				};
			}
			return _control;
		}

		/// <summary>
		/// No language has a font of its own by default: the rows go, and the settings forget them on save.
		/// </summary>
		public override void ResetToDefaults()
		{
			if (_control != null)
			{
				_control.LanguageFonts = new Dictionary<string, string>();
			}
		}

		public override void Save()
		{
			if (_control == null)
			{
				return;
			}
			ILanguageFontSettings settings = _editorPreferences.LanguageFontSettings;
			settings.LanguageFonts.Clear();
			foreach (KeyValuePair<string, string> languageFont in _control.LanguageFonts)
			{
				settings.LanguageFonts[languageFont.Key] = new FontName(languageFont.Value);
			}
			settings.SaveSettings();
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
