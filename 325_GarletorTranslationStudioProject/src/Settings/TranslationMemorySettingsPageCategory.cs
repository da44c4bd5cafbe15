using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoriesSettings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The translation memory settings of a language pair (or of all pairs) of a project or template: its page lists the
	/// cascade's translation providers (TranslationMemorySettingsPage), and it holds the auto-localization category, whose page edits the translation memory settings of the category's bundle, and the
	/// measurements page (the space written between a number and its unit).
	/// </summary>
	internal class TranslationMemorySettingsPageCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<TranslationMemorySettingsPage>("TranslationMemorySettingsPage",
				StringResources.TranslationMemorySettings_Category, StringResources.TranslationMemorySettings_Category_Description,
				"Translation_Memories", ProjectConfiguration, LanguageDirection));
			var registry = StudioPluginManager.Resolve<ISettingsPageCategoryRegistry>();
			AddSettingsPageCategory(new ProjectConfigurationSettingsPageCategoryReference(
				registry.GetSettingsPageMetadataById("TranslationMemorySettings_AutoLocalization_Category"), ProjectConfiguration, LanguageDirection));
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<TranslationMemoryMeasurements.TranslationMemoryMeasurementsSettingsPage>(
				"TranslationMemorySettings_Measurements", StringResources.TranslationMemorySettings_Measurements,
				StringResources.TranslationMemorySettings_Measurements_Description, "Measurements", ProjectConfiguration, LanguageDirection));
		}
	}
}
