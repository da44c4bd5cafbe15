/*
 * Shows settings for one selected output cloud TM and returns a nullable bool, as WPF dialogs do.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudSettingsDialog
{
	public interface ICloudMigrationSettingsDialog
	{
		bool? ShowDialog(CloudTranslationMemoryGridViewModel selectedOutputTm);
	}
}
