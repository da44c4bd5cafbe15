using System;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TranslationResults
{
    /// <summary>
    /// Exposes mechanisms to work with Studio's translation search results window from an Integration API application
    /// </summary>
    public interface ITranslationResultsController
    {
        /// <summary>
        /// Determines whether the search results contain an entry for the active segment
        /// </summary>
        /// <remarks>This flag indicates if the results were requested for the active segment. This does not
        /// imply that those translation results are available and can be accessed.</remarks>
        bool HasTranslationResults { get; }

        /// <summary>
        /// Raised when translation search results are received
        /// </summary>
        event EventHandler TranslationFinished;

        /// <summary>
        /// Displays the translation results window to the user
        /// </summary>
        void ShowTranslationResultsWindow();

        /// <summary>
        /// Determines whether the search results contain an entry for the given row number
        /// </summary>
        /// <param name="rowNumber">The Studio editor's row number</param>
        /// <returns>Flag indicating whether the given row contains at least a search result</returns>
        bool HasSearchResult(int rowNumber);

        /// <summary>
        /// Inserts the selected translation results for the active segment on the currently targeted language. When insertion is not performed no changes are made to the segment or the active language.
        /// </summary>
        /// <param name="rowNumber">The row number from the window. If rowNumber is below 0 or larger the count of the search results no insertion will be done</param>
        /// <param name="applyToActiveSegment">If set to true will try to insert the match into the active segment on the currently selected language</param>
        void SelectSearchResult(int rowNumber, bool applyToActiveSegment);

        /// <summary>
        /// Obtains the current translation search results
        /// </summary>
        /// <returns>The search results, or null if there aren't any results available, available yet or they have been reset</returns>
        TranslationResults TryGetCurrentTranslationResults();
    }
}
