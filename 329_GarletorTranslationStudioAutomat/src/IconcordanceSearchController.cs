using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Editor.ConcordanceSearch;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// Provides interactions with the Concordance Search view
    /// </summary>
    public interface IConcordanceSearchController
    {
        /// <summary>
        /// Returns the current search type (source or target)
        /// </summary>
        ConcordanceSearchType SearchType { get; }

        /// <summary>
        /// Gives the Concordance Search results window focus
        /// </summary>
        void ActivateView();

        /// <summary>
        /// Focuses the Concordance Search text box ready for typing
        /// </summary>
        void FocusSearchTextBox();

        /// <summary>
        /// Clears the Concordance Search text box
        /// </summary>
        void Clear();

        /// <summary>
        /// Switches the search type to the given type (source or target) if it differs from the current one
        /// </summary>
        void ToggleSearchType(ConcordanceSearchType type);

        /// <summary>
        /// Tries to perform a search using the string provided
        /// </summary>
        /// <param name="text"></param>
        void TryPerformSearch(string text);

        /// <summary>
        /// Returns the results of the current Concordance search
        /// </summary>
        /// <returns>The current search results, or null if there are none</returns>
        ConcordanceSearchResults TryGetCurrentSearchResults();

        /// <summary>
        /// Checks whether the current search result list contains a result at the given position
        /// </summary>
        bool HasSearchResult(int rowNumber);

        /// <summary>
        /// Selects a concordance search result at the given position in the list
        /// </summary>
        void SelectSearchResult(int rowNumber);
    }
}
