using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    /// <summary>
    /// Search engine interface.
    /// </summary>
    internal interface ITmSearcher
    {
        /// <summary>
        /// Gets or sets filter expression that controls translation unit matching by different criteria
        /// </summary>
        FilterExpression Filter { get; set; }

        /// <summary>
        /// Searches and displays data (translation units) on first page, based on FilterExpression
        /// </summary>
        void SearchFirstPage();

        /// <summary>
        /// Searches and displays data (translation units) on next page from current position, based on FilterExpression
        /// </summary>
        void SearchNextPage();

        /// <summary>
        /// Searches and displays data (translation units) on previous page from current position, based on FilterExpression
        /// </summary>
        void SearchPreviousPage();

        /// <summary>
        /// Searches and displays data (translation units) on last page, based on FilterExpression
        /// </summary>
        void SearchLastPage();

        /// <summary>
        /// Searches and displays data (translation units) on custom page, based on FilterExpression
        /// </summary>
        void SearchCertainPage(int positionTo);

        /// <summary>
        /// Searches and displays data (translation units) on current page, based on FilterExpression
        /// </summary>
        void RefreshCurrentPage();

        /// <summary>
        /// Boolean value that allows to check if there are search results to display on current page. 
        /// Used for situation, when user deletes all data from TM, to avoid 'out of boundaries' exceptions.
        /// </summary>
        bool CanRefreshCurrentPage { get; }

        /// <summary>
        /// Gets or sets the maximum number of TU results.
        /// </summary>
        int MaxPageCount { get; set; }

        /// <summary>
        /// Gets a Boolean value representing whether the most recently displayed TU in the iterator is the last in the set.
        /// </summary>
        bool IsLastPage { get; }

        /// <summary>
        /// Gets a Boolean value representing whether the most recently displayed TU in the iterator is the first in the set.
        /// </summary>
        bool IsFirstPage { get; }

        /// <summary>
        /// Every Search and Refresh method sends its page here. DisplaySearchResults reports
        /// whether the shown units may be marked for deletion, and ShowError receives search
        /// exceptions.
        /// </summary>
        ISearchResultsDisplayer ResultsDisplayer { get; }

        /// <summary>
        /// Holds the position that the next, previous and refresh operations start from.
        /// IsFirstPage and IsLastPage describe the unit this iterator returned most recently.
        /// </summary>
        TranslationMemoryIterator Iterator { get; }
    }
}
