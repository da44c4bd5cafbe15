/*
 * Builds the migration wizard window with its two pages over a given wizard data object, so every
 * page and the finish step share that one instance.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard
{
	public class TranslationMemoryMigrationWizardFactory
	{
		public IWizard<ITranslationMemoryMigrationWizardData> CreateWizard(ITranslationMemoryMigrationWizardData wizardData)
		{
			// The window opens at 1000 by 700 and cannot be shrunk below 800 by 600.
			var settings = new WizardSettings()
			{
				Width = 1000,
				Height = 700,
				MinWidth = 800,
				MinHeight = 600,
				WizardIcon = ImageResources.MigrateLocalTmsToCloud_Icon.ToImageSource()
			};
			var builder = new WizardBuilder<ITranslationMemoryMigrationWizardData>();
			// Pages are shown in the order added: first the page that picks local memories, then
			// the page that configures the cloud memories they go into.
			builder.BuildWizardScreenWithProgressHeader(settings, false)
				.AddPage(new WizardPageReference<ITranslationMemoryMigrationWizardData, LocalSelectionPage.TranslationMemoryMigrationWizardPage>(
					"MigrateLocalTmsToCloudWizard_TranslationMemoryLocationWizardPage",
					StringResources.MigrateLocalTmsToCloudWizard_TranslationMemoryLocationPage_Name,
					StringResources.MigrateLocalTmsToCloudWizard_TranslationMemoryLocationPage_Description,
					TranslationStudio.Common.ImageResources.TranslationMemory,
					"Migrate_TMs_To_Cloud"))
				.AddPage(new WizardPageReference<ITranslationMemoryMigrationWizardData, CloudMigrationPage.CloudTranslationMemoriesWizardPage>(
					"MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage",
					StringResources.MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage_Name,
					StringResources.MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage_Description,
					TranslationStudio.Common.ImageResources.TranslationMemory,
					"Migrate_TMs_To_Cloud"));

			// The same wizardData given to both pages is handed to the built wizard here.
			return builder.BuildWizard("MigrateLocalTmsToCloudWizard", StringResources.MigrateLocalTmsToCloud, wizardData, null);
		}
	}
}
