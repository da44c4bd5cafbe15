/*
 * Lets keyboard shortcuts act on whichever companion is set as active, either by applying its
 * selected translation or by moving the selection one step through its search results. Each action
 * does nothing when there is no active companion, no result list or no selection.
 */
using Garletor.TranslationStudio.Editor.AIAssistant.ViewModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant
{
    internal class AIShortcutNavigationBridge : IAIShortcutNavigationBridge
    {
        public IAICompanionViewModel ActiveCompanion { get; set; }

        public void ApplySelectedTranslation()
        {
            if (ActiveCompanion == null)
                return;
            if (ActiveCompanion.SelectedSearchResult == null)
                return;
            ActiveCompanion.ApplySelectedTranslation();
        }

        public void SelectNext()
        {
            var companion = ActiveCompanion;
            var results = companion?.SearchResults;
            if (results == null || companion.SelectedSearchResult == null)
                return;

            var index = results.IndexOf(companion.SelectedSearchResult);
            // Stops at the last item instead of wrapping around. For example, with 3 results the
            // index 2 gives 2 >= 2 and returns; -1 means the selection is not in the list.
            if (index == -1 || index >= results.Count - 1)
                return;

            companion.SelectedSearchResult = results[index + 1];
        }

        public void SelectPrevious()
        {
            var companion = ActiveCompanion;
            var results = companion?.SearchResults;
            if (results == null || companion.SelectedSearchResult == null)
                return;

            var index = results.IndexOf(companion.SelectedSearchResult);
            // Index 0 (the first result) and -1 (not found) both stop here, so the selection never
            // wraps to the end.
            if (index <= 0)
                return;

            companion.SelectedSearchResult = results[index - 1];
        }
    }

}
