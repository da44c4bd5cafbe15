using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults
{
    /// <summary>
    /// Exposes mechanisms to work with Studio's term recognition results window from an Integration API application
    /// </summary>
    public interface ITermRecognitionResultsController
    {
        /// <summary>
        /// Raised when the term recognition process has completed
        /// </summary>
        event EventHandler TermRecognitionCompleted;

        /// <summary>
        /// Displays the term recognition result window to the user
        /// </summary>
        void ShowTermRecognitionResultsWindow();

        /// <summary>
        /// Determines if the results grid contains results
        /// </summary>
        /// <returns>True if results are available, False otherwise
        /// </returns>
        bool HasTermRecognitionResults();

        /// <summary>
        /// Retrieves the translation results from the results grid.
        /// </summary>
        /// <returns>
        /// A collection of term recognition results.
        /// </returns>
        /// <remarks>
        /// The collection of results returned is a snap shot in time from the last time terms were recognized.
        /// Calling this method will not trigger a refresh of the results grid. If you need to refresh the results,
        /// then you must call TermRecognitionController.Recognize.
        /// </remarks>
        List<TermRecognitionResult> GetTermRecognitionResults();
    }

}
