using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
	/// <summary>
	/// Provides user preference page for TM page
	/// </summary>
	internal class AutoSuggestTmPage : AutoSuggestPageBase
	{
		public const string ID = "IntellisenseUserPreference-TM";
		private AutoSuggestTmControl _control;

		public override int Priority
		{
			get { IIntellisensePreferenceTM preferences = PreferencePartTM.Preferences; return preferences.Priority; }
			set { PreferencePartTM.Preferences.Priority = value; }
		}

		public override bool IsEnabled
		{
			get { return PreferencePartTM.Preferences.Enabled; }
			set { PreferencePartTM.Preferences.Enabled = value; }
		}

		public override object GetControl()
		{
			// The control is created once and reused until Dispose clears it.
			if (_control == null)
			{
				_control = new AutoSuggestTmControl();
			}
			// The control must be given the path to the file
			_control.PhraseMappingFile = PreferencePartTM.Preferences.PhraseMappingFilePath;
			return _control;
		}

		/// <summary>
		/// Save the settings.
		/// </summary>
		public override void Save()
		{
			// The control returns the path to the selected file
			if (PreferencePartTM.Preferences.PhraseMappingFilePath != _control.PhraseMappingFile)
			{
				// Written only when the path changed, so an unchanged page does not touch the
				// stored preference.
				PreferencePartTM.Preferences.PhraseMappingFilePath = _control.PhraseMappingFile;
			}
		}

		public override bool ValidateInput()
		{
			return true;
		}

		public override void ResetToDefaults()
		{
			// Clears only the control; the stored path changes only on Save. Requires GetControl
			// to have been called first.
			_control.PhraseMappingFile = "";
		}

		public override string ToString()
		{
			return "TM";
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				// Cleared so a later GetControl builds a fresh control instead of using a disposed
				// one.
				_control = null;
			}
		}
	}
}
