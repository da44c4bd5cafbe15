/*
 * Turns a cloud TM grid row view model into the ICloudTmSettings that describe that cloud TM.
 */
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
	public interface IModelConverter
	{
		ICloudTmSettings ToCloudTmConfiguration(CloudTranslationMemoryGridViewModel viewModel);
	}
}
