/*
 * Shows import settings for one cloud termbase view model and returns a nullable bool, as WPF
 * dialogs do.
 */
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ICloudImportSettingsDialog
	{
		bool? ShowDialog(CloudTermbasesImportSettingsViewModel selectedViewModel);
	}
}
