/*
 * Overrides the two instruction-text lookups inherited from AllLanguagesInstructionsPage, the one
 * for working without translation memories and the one for working without batch processing, so
 * that each returns a resource string worded for a single language direction instead.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class LanguageDirectionInstructionsPage : AllLanguagesInstructionsPage
    {
        protected override string GetWithoutTranslationMemoriesInstructions()
        {
            return StringResources.SpecificLanguageSettingsPageCategory_Description_Without_TM;
        }

        protected override string GetWithoutBatchProcessingInstructions()
        {
            return StringResources.SpecificLanguageSettingsPageCategory_Description_Without_BP;
        }
    }
}
