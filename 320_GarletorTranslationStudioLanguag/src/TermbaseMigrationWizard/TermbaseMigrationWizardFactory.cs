/*
 * Builds the migration wizard window: a progress-header screen with two pages in order, first the
 * local termbase page, then the cloud termbase configuration page, both bound to the wizard data
 * passed in. Each call makes a new wizard and new window settings, so separate wizards share
 * nothing except a data object the caller supplies to both.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard
{
	using System.Drawing;

	using LanguageCloud.TermbaseMigrationWizard.Interfaces;

	using Garletor.Desktop.Platform.Extensions;
	using Garletor.Desktop.Platform.Wizard;
	using Garletor.Platform.UI;
	using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases;
	using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.LocalTermbases;

	public class TermbaseMigrationWizardFactory
	{
		public IWizard<ITermbaseMigrationWizardData> CreateWizard(ITermbaseMigrationWizardData wizardData)
		{
			// The window opens at 1000 by 700 with a minimum size of 800 by 600, and its icon
			// comes from the image resource converted to an image source.
			var wizardSettings = new WizardSettings
			{
				Width = 1000,
				Height = 700,
				MinWidth = 800,
				MinHeight = 600,
				WizardIcon = ImageResources.MigrateLocalTbsToCloud_Icon.ToImageSource()
			};
			var wizard = new WizardBuilder<ITermbaseMigrationWizardData>();
			// Pages show in the order they are added; each reference pairs a page type with an id,
			// a name and a description from the string resources, a shared image and the same
			// final key.
			wizard.BuildWizardScreenWithProgressHeader(wizardSettings)
				  .AddPage(new WizardPageReference<ITermbaseMigrationWizardData, LocalTermbaseWizardPage>("MigrateTbsToCloudWizard_TermbaseLocationWizardPage",
				                                                                                          StringResources.MigrateLocalTbsToCloudWizard_TermbaseLocationPage_Name,
				                                                                                          StringResources.MigrateLocalTbsToCloudWizard_TermbaseLocationPage_Description,
				                                                                                          Garletor.TranslationStudio.Common.ImageResources.TranslationMemory,
				                                                                                          "Migrate_Tbs_To_Cloud"))
				  .AddPage(new WizardPageReference<ITermbaseMigrationWizardData, CloudTermbasesWizardPage>("MigrateTbsToCloudWizard_CloudTbsConfigurationWizardPage",
				                                                                                           StringResources.MigrateLocalTbsToCloudWizard_CloudTermbasePage_Name,
				                                                                                           StringResources.MigrateLocalTbsToCloudWizard_CloudTermbasePage_Description,
				                                                                                           Garletor.TranslationStudio.Common.ImageResources.TranslationMemory,
				                                                                                           "Migrate_Tbs_To_Cloud"));

			// The null Icon leaves the window icon to WizardSettings.
			return wizard.BuildWizard("MigrateTbsToCloudWizard",
			                          StringResources.MigrateLocalTbsToCloud_Text,
			                          wizardData,
			                          null);
		}
	}
}
