/*
 * Specialises the search-result translation memory view for concordance search. Results are
 * resolved against the editor translation provider's concordance search cascade. Source and target
 * text use the font sizes that user settings configure for search results.
 */
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    public class ConcordanceSearchResultTranslationMemoryControl : SearchResultTranslationMemoryControl
    {
        public ConcordanceSearchResultTranslationMemoryControl()
        {
            // _editor is inherited from the base class, and this automation id lets UI automation
            // find the concordance control.
            _editor.AutomationId = "ConcordanceSearchControl";
        }

        protected override ProjectCascade GetCascade()
        {
            return EditorTranslationProvider.ConcordanceSearchCascade;
        }

        protected override ITranslationProviderLanguageDirection GetTranslationProviderLanguageDirection(
            SearchResultTranslationUnitItem tu)
        {
            // Each guard returns null rather than throwing, so a result whose provider, cascade or
            // entry list is missing yields no language direction.
            if (EditorTranslationProvider == null)
            {
                return null;
            }

            if (EditorTranslationProvider.ConcordanceSearchCascade == null)
            {
                return null;
            }

            if (EditorTranslationProvider.ConcordanceSearchCascade.CascadeEntries == null)
            {
                return null;
            }

            // CascadeEntryIndex points into the cascade's entry list. With 3 entries only indexes
            // 0 to 2 resolve, and -1 or 3 returns null.
            var cascadeEntryIndex = tu.SearchResult.CascadeEntryIndex;
            if (cascadeEntryIndex < 0 ||
                cascadeEntryIndex >= EditorTranslationProvider.ConcordanceSearchCascade.CascadeEntries.Count)
            {
                return null;
            }

            var cascadeEntry = EditorTranslationProvider.ConcordanceSearchCascade.CascadeEntries[cascadeEntryIndex];

            return cascadeEntry.TranslationProviderLanguageDirection;
        }

        protected override EditControlFontSizeSettings GetSourceFontSizeSettings()
        {
            // Font sizes are read from the global user settings on each call with the
            // SearchResultSource type, while the target method below uses SearchResultTarget.
            var settingsBundle = GlobalServices.UserSettingsService.UserSettings;
            return UserSettingsHelper.GetDisplaySettings(settingsBundle)
                .GetFontSizeSettings(EditControlType.SearchResultSource);
        }

        protected override EditControlFontSizeSettings GetTargetFontSizeSettings()
        {
            var settingsBundle = GlobalServices.UserSettingsService.UserSettings;
            return UserSettingsHelper.GetDisplaySettings(settingsBundle)
                .GetFontSizeSettings(EditControlType.SearchResultTarget);
        }
    }
}
