/*
 * Optional wizard page for choosing a language resources template for the new file-based memory.
 * Its view receives the management service from the shared data. On each show it restricts the
 * language choices to the wizard's source and target languages. The selected template is written
 * back to the shared data whether the user moves forward or back.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard
{
	internal class LanguageResourceWizardPage : AbstractInternalWizardPage<FileBasedTranslationMemoryWizardData>
	{
		#region Private members

		private CreateFileBasedTranslationMemoryLRTCView _control;

		#endregion

		public LanguageResourceWizardPage()
		{
			Required = false;
		}

		#region AbstractInternalWizardPage Members

		protected override void OnInit(IWizardPageSite<FileBasedTranslationMemoryWizardData> site)
		{
			base.OnInit(site);

			_control = new CreateFileBasedTranslationMemoryLRTCView();
			// Must be set at init so the template selector can query templates through the shared
			// service.
			_control.SelectFileBasedLanguageResourcesTemplateView.TranslationMemoryManagementService = Site.Data.Service;
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			// On back navigation the user's current template selection is kept.
			if (!back)
			{
				if (first || !ReferenceEquals(_control.Template, Site.Data.LanguageResourcesTemplate))
				{
					_control.SelectFileBasedLanguageResourcesTemplateView.SelectedTemplate =
						Site.Data.LanguageResourcesTemplate;
				}
			}
			// Example: with source en-US and target de-DE, a default of fr-FR (or null) is reset
			// to en-US. A default of de-DE is kept.
			if (_control.LanguageResourceView.DefaultLanguage == null ||
			    (!_control.LanguageResourceView.DefaultLanguage.Equals(new Language(Site.Data.SourceLanguage)) &&
			     !_control.LanguageResourceView.DefaultLanguage.Equals(new Language(Site.Data.TargetLanguage))))
			{
				_control.LanguageResourceView.DefaultLanguage = new Language(Site.Data.SourceLanguage);
			}
			// Rebuilt on every show, including back navigation, so changed source or target
			// languages take effect.
			_control.LanguageResourceView.AvailableLanguages = new[]
			{
				new Language(Site.Data.SourceLanguage),
				new Language(Site.Data.TargetLanguage)
			};
		}

		public override bool OnNext()
		{
			Site.Data.LanguageResourcesTemplate = _control.SelectFileBasedLanguageResourcesTemplateView.SelectedTemplate;
			return true;
		}

		public override bool OnBack()
		{
			// Saving on Back as well keeps the selection when the user returns to earlier pages.
			Site.Data.LanguageResourcesTemplate = _control.SelectFileBasedLanguageResourcesTemplateView.SelectedTemplate;
			return true;
		}

		public override void Dispose()
		{
			_control?.Dispose();
		}

		#endregion
	}
}
