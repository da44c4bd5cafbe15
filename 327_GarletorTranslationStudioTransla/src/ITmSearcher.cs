/*
 * Defines paged browsing of translation memory entries. Callers set a filter and a results
 * displayer and then move between pages, while the iterator carries the search position and the
 * flags report where paging stands.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal interface ITmSearcher
    {
        FilterExpression Filter { get; set; }
        void SearchFirstPage();
        void SearchNextPage();
        void SearchPreviousPage();
        void SearchLastPage();
        void SearchCertainPage(int positionTo);
        void RefreshCurrentPage();
        bool CanRefreshCurrentPage { get; }
        int MaxPageCount { get; set; }
        bool IsLastPage { get; }
        bool IsFirstPage { get; }
        ISearchResultsDisplayer ResultsDisplayer { get; set; }
        TranslationMemoryIterator Iterator { get; }

    }
}
