using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// A window that lists memory search results (the translation results or the concordance search), one
    /// of which is the current one.
    /// </summary>
    public interface IAbstractTranslationMemorySearchResultsWindow
    {
        event EventHandler CurrentSearchResultChanged;

        /// <summary>
        /// The result selected in the list; null when the list is empty.
        /// </summary>
        SearchResult CurrentSearchResult { get; }

        bool HasNextSearchResult { get; }

        bool HasPreviousSearchResult { get; }

        void SelectNextSearchResult();

        void SelectPreviousSearchResult();

        /// <summary>
        /// True when the list has a result in row <paramref name="rowNumber"/> (counted from 1).
        /// </summary>
        bool HasSearchResultN(int rowNumber);

        /// <summary>
        /// Selects the result in row <paramref name="rowNumber"/>; with <paramref name="applyToActiveSegment"/>
        /// its translation is put into the active segment.
        /// </summary>
        void SelectSearchResultN(int rowNumber, bool applyToActiveSegment);

        /// <summary>
        /// Moves the focus between the source and the target column.
        /// </summary>
        void ToggleSourceTargetFocus();
    }
}
