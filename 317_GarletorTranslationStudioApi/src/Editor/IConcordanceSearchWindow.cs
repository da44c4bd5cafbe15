using System;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// The concordance search window: searches the memories for a text in the source or the target, and keeps
    /// the results of earlier searches to go back to.
    /// </summary>
    public interface IConcordanceSearchWindow : IAbstractTranslationMemorySearchResultsWindow
    {
        event EventHandler CurrentConcordanceSearchResultsChanged;

        /// <summary>
        /// Raised with whether the search type can now be toggled.
        /// </summary>
        event Action<bool> SearchTypeToggleStateChanged;

        IEditorTranslationProvider EditorTranslationProvider { get; }

        /// <summary>
        /// True while searches look in the source, false while they look in the target.
        /// </summary>
        bool IsSourceSearch { get; }

        bool SearchTypeToggleState { get; }

        /// <summary>
        /// The results of the search shown; null before the first search.
        /// </summary>
        IConcordanceSearchResults CurrentConcordanceSearchResults { get; }

        /// <summary>
        /// The place of the shown results among the searches kept.
        /// </summary>
        int CurrentConcordanceSearchResultsIndex { get; set; }

        void ToggleSearchType();

        /// <summary>
        /// Searches for the text; false when no search could be made (no provider can search).
        /// </summary>
        bool TryPerformSearch(string text);

        void FocusSearchTextBox();

        void Clear();
    }
}
