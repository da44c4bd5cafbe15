/*
 * Settings page for the editor's default source and target languages and the language prompt.
 * GetControl lazily builds a control bound to the document editor settings. ValidateInput,
 * AfterSave, Cancel and ResetToDefaults read _control without a null check, so GetControl must run
 * first.
 */
using System.ComponentModel;
using Garletor.Desktop.Platform.Controls.Settings;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	class LanguagesSettingsPage : Core.Settings.AbstractSettingsPage, ISettingsPageSiteAware
	{
		private LanguagesSettingsPageControl _control;

		public LanguagesSettingsPage()
		{
		}

		public override object GetControl()
		{
			// Site must already be set here; later calls return the same control.
			if (_control == null)
			{
				_control = new LanguagesSettingsPageControl
				{
					EditorSettings = Site.ServiceContext.GetService<IEditorService>().TranslatableDocumentEditor.Settings
				};
			}

			return _control;
		}

		public override bool ValidateInput()
		{
			return _control.ValidateChildren();
		}

		/// <summary>
		/// Bindings push edits into the settings as they change, so nothing is left to copy here;
		/// AfterSave ends the edit.
		/// </summary>
		public override void Save()
		{
		}

		public override void AfterSave()
		{
			((IEditableObject)_control.EditorSettings).EndEdit();
		}

		public override void Cancel()
		{
			((IEditableObject)_control.EditorSettings).CancelEdit();
		}

		public override void ResetToDefaults()
		{
			_control.EditorSettings.DefaultSourceLanguage.Reset();
			_control.EditorSettings.DefaultTargetLanguage.Reset();
			_control.EditorSettings.PromptForLanguages.Reset();
		}

		public ISettingsPageSite Site { get; set; }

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
