/*
 * Decides what a settings UI shows: a category is shown only when its Id exactly matches one of
 * four fixed strings, while a page is shown whenever its Id differs from the one excluded string.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask
{
    internal class BatchSettingsFilter : ISettingsUIFilter
    {
        public bool ShouldDisplay(ISettingsPageCategoryReference settingsPageCategoryReference)
        {
            if (settingsPageCategoryReference.Id == "LanguageDirections_Category" ||
                settingsPageCategoryReference.Id == "LanguageDirection_Category" ||
                settingsPageCategoryReference.Id == "LanguageDirection_Category_All" ||
                settingsPageCategoryReference.Id == "BatchProcessingSettingsCategory")

            {
                return true;
            }
            return false;
        }

        public bool ShouldDisplay(ISettingsPageReference settingsPageReference)
        {
            // The test is inverted compared with categories, so every page Id passes except this
            // single one.
            if (settingsPageReference.Id != "ProjectLanguageDirectionsGeneralSettingsPage")
            {
                return true;
            }
            return false;
        }
    }
}
