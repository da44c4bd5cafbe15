using System.ComponentModel;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.ConcordanceSearch
{
    /// <summary>
    /// Exposes mechanisms to work with Studio's concordance search results window from an Integration API application
    /// </summary>
    public interface IConcordanceSearchController
    {
        /// <summary>
        /// Gets the search type
        /// </summary>
        ConcordanceSearchType SearchType { get; }

        /// <summary>
        /// Clears the existing search results
        /// </summary>
        void Clear();

        /// <summary>
        /// Focuses the concordance's keyword search textbox
        /// </summary>
        void FocusSearchTextBox();

        /// <summary>
        /// Toggles the search type
        /// </summary>
        /// <param name="searchType">The search type</param>
        void ToggleSearchType(ConcordanceSearchType searchType);

        /// <summary>
        /// Obtains the current search results
        /// </summary>
        /// <returns>The search results, or null if there aren't any results available, available yet or they have been reset</returns>
        ConcordanceSearchResults TryGetCurrentSearchResults();

        /// <summary>
        /// Attempts to perform a search on the given text for the configured search type
        /// </summary>
        /// <param name="text">The text to search for</param>
        void TryPerformSearch(string text);

        /// <summary>
        /// Activates the concordance search results window
        /// </summary>
        void ActivateView();

        /// <summary>
        /// Determines whether the search results contain an entry for the given row number
        /// </summary>
        /// <param name="rowNumber">The Studio editor's row number</param>
        /// <returns>Flag indicating whether the given row contains at least a search result</returns>
        bool HasSearchResult(int rowNumber);

        /// <summary>
        /// Selects the given search result row
        /// </summary>
        /// <param name="rowNumber">The search results window's row number</param>
        void SelectSearchResult(int rowNumber);
    }
}
