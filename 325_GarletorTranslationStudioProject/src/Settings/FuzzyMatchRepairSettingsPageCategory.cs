/*
 * Defines the fuzzy match repair settings category. When initialised, it registers one general
 * settings page bound to the category's project configuration and language direction.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.MatchRepairSettings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class FuzzyMatchRepairSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
    {
        public FuzzyMatchRepairSettingsPageCategory()
        {
        }

        /// <summary>
        /// Adds a single page reference, passing its page id, a localized title and description,
        /// the settings key string, and the same configuration and language direction the category
        /// holds.
        /// </summary>
        protected override void OnInit(ISettingsPageCategorySite site)
        {
            //Create settings pages for Fuzzy Match Repair Settings
            AddSettingsPage(new ProjectConfigurationSettingsPageReference<FuzzyMatchRepairSettingsPage>("FuzzyMatchRepairSettingsGeneral", StringResources.FuzzyMatchRepairSettings_General, StringResources.FuzzyMatchRepairSettings_General_Description, "FuzzyMatchRepair_Settings", ProjectConfiguration, LanguageDirection));
        }
    }
}
