/*
 * Adds the auto-localization page to this category. TranslationMemorySettingsPageCategory looks
 * this category up in the category registry by its metadata id and nests it under the translation
 * memory settings.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The auto-localization category of the translation memory settings, holding its page.
	/// </summary>
	internal class TranslationMemoryAutoLocalizationSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			// The page gets this category's ProjectConfiguration and LanguageDirection, so it
			// edits the same project or template and language pair as its parent category.
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<TranslationMemoryAutoLocalization.TranslationMemoryAutoLocalizationSettingsPage>(
				"TranslationMemorySettings_AutoLocalization", StringResources.TranslationMemorySettings_AutoLocalization_Category,
				StringResources.TranslationMemorySettings_AutoLocalization_Category_Description, "Auto_Localization", ProjectConfiguration, LanguageDirection));
		}
	}
}
