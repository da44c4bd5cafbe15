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
	/// measurements page (the space written between a number and its unit); a language pair's category also holds the dates and times
	/// and the numbers and currency pages (the patterns and separators its translation memories substitute, over the recognizers of
	/// its target language).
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
			if (LanguageDirection != null)
			{
				AddSettingsPage(new ProjectConfigurationSettingsPageReference<DatesAndTimes.DatesAndTimesSettingsPage>("TranslationMemorySettings_DatesAndTimes",
					StringResources.TranslationMemorySettings_DatesAndTimes, StringResources.TranslationMemorySettings_DatesAndTimes_Description,
					"Dates_and_Times", ProjectConfiguration, LanguageDirection));
				AddSettingsPage(new ProjectConfigurationSettingsPageReference<NumberAndCurrency.TranslationMemoryNumbersAndCurrencySettingsPage>("TranslationMemorySettings_NumbersAndCurrency",
					StringResources.TranslationMemorySettings_NumbersAndCurrency, StringResources.TranslationMemorySettings_NumbersAndCurrency_Description,
					"Numbers_and_Currency", ProjectConfiguration, LanguageDirection));
			}
		}
	}
}
