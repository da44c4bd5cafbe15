using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    // The iterator must remain in sync with the search results seen
    // on screen.  Since users can perform more than one search at once
    // it is imperative that the iterator state is restored between
    // actions.

    // Because the user can perform more than one search at once it is
    // also imperative that searches are scheduled, ensuring current
    // and scheduled searches complete before another search is performed

    // the display is the thing that displays the search results, that is
    // the data grid that has been populated with a datasource as opposed
    // to the iterator which is merely going off and 'fetching' results into
    // a background variable for subsequent use.  We run the iterator full
    // and complete, in order to ensure that paging back and forth is in
    // sync with what we have retrieved and stored, then sync the result set
    // up with the display.  Once the display is updated our 'local' iterator
    // is fast forwarded to make sure the next page is up to date.
    internal abstract class AbstractTmSearcher : ITmSearcher
    {
        /// <summary>
        /// Not readonly, unlike the other dependencies.
        /// </summary>
        protected ITranslationMemoryLanguageDirectionManagementObject _tmManagementObject;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IJobService _jobService;

        /// <summary>
        /// This is for the controlled page refresh only
        /// After navigating to first page controlled refresh will navigate to a certain page, in order to achieve this
        /// we used this field
        /// </summary>
        protected int _controlledPositionTo;

        /// <summary>
        /// Read by the job requests after the search completes to decide how first and last page
        /// flags are set.
        /// </summary>
        public SearcherLastAction LastAction;

        /// <summary>
        /// The iterator to use during the search.
        /// </summary>
        public abstract TranslationMemoryIterator Iterator { get; }

        /// <summary>
        /// The displayer to update with the search results
        /// </summary>
        public ISearchResultsDisplayer ResultsDisplayer { get; }

        /// <summary>
        /// True until the first results are shown; the job requests clear it after display.
        /// </summary>
        public bool IsInitialSearch { get; set; }

        public bool IsLastPage { get; set; }

        public bool IsFirstPage { get; set; }

        protected AbstractTmSearcher(ITranslationMemoryLanguageDirectionManagementObject tmManagementObject, ISearchResultsDisplayer resultsDisplayer, IEventAggregator eventAggregator, IJobService jobService)
        {
            _tmManagementObject = tmManagementObject;
            _eventAggregator = eventAggregator;
            _jobService = jobService;
            ResultsDisplayer = resultsDisplayer;
        }

        /// <summary>
        /// Returns the page position last requested through SearchCertainPage.
        /// </summary>
        protected int GetPosition { get { return _controlledPositionTo; } }

        protected abstract void StartSearch();

        protected abstract void RunSearch();

        /// <summary>
        /// Always resets the iteration state across all iterator types.
        /// </summary>
        protected void ResetIterationState()
        {
            // Forward is set before Reset so the iterator restarts from the start in the forward
            // direction.
            IsInitialSearch = true;
            IsLastPage = false;
            IsFirstPage = true;

            Iterator.Forward = true;
            Iterator.Reset();
        }

        /// <summary>
        /// Gets/sets the filter to use when retrieving a page of search results.
        /// </summary>
        public FilterExpression Filter
        {
            get { return Iterator.Filter; }
            set { Iterator.Filter = value; }
        }

        /// <summary>
        /// Performs a new search using the current search context, starting at
        /// the first page of results.
        /// </summary>
        public void SearchFirstPage()
        {
            LastAction = SearcherLastAction.SearchFirstPage;
            // Resetting before StartSearch matters: a regular searcher drops its saved page state
            // when the reset position is -1.
            ResetIterationState();
            StartSearch();
        }

        /// <summary>
        /// Searches for and retrieves the next page of search results.
        /// </summary>
        public void SearchNextPage()
        {
            LastAction = SearcherLastAction.SearchNextPage;
            Iterator.Forward = true;
            StartSearch();
        }

        /// <summary>
        /// Searches for and retreives the previous page of search results.
        /// </summary>
        public void SearchPreviousPage()
        {
            LastAction = SearcherLastAction.SearchPreviousPage;
            // Only the direction changes; the iterator keeps its positions, so paging back
            // continues from the current page.
            Iterator.Forward = false;
            StartSearch();
        }

        /// <summary>
        /// Searches for and retrieves the last page of search results.
        /// </summary>
        public void SearchLastPage()
        {
            // This only sets the direction forward and schedules a search; the job request marks
            // the result as the last page.
            LastAction = SearcherLastAction.SearchLastPage;
            Iterator.Forward = true;
            StartSearch();
        }

        public void SearchCertainPage(int positionTo)
        {
            LastAction = SearcherLastAction.SearchCertainPage;
            // Stored before StartSearch so the scheduled search can read it through GetPosition.
            _controlledPositionTo = positionTo;
            StartSearch();
        }

        /// <summary>
        /// Refreshes the content of the currently displayed page by searching for the first records
        /// displayed in the page and then continuing forward (towards the last page of search results)
        /// to retrieve the number of records previously known to comprise the page.  Note that refresh
        /// is not supported for duplicate searches.  The only time a page refresh is required is when
        /// executing a course of action on the search results and it is unimportant that duplicate search
        /// result sets are not refreshable because records displayed in the same result set for a duplicate
        /// result set will not be changed by the same action.  In other words, if a duplicate search result
        /// record is modified (such as merged) no other records will be displayed as having the same source
        /// (and therefore the result set does not need refreshing).  A refresh of an duplicate search result
        /// would be required when the user performs a "Go to..." action and we will be required to know the
        /// page on which a particular record is displayed.
        /// </summary>
        public void RefreshCurrentPage()
        {
            LastAction = SearcherLastAction.RefreshCurrentPage;
            // Throws for a regular searcher that has not yet displayed a page; callers should
            // check CanRefreshCurrentPage first.
            SetIteratorForCurrentPageRefresh();
            StartSearch();
        }

        protected abstract void SetIteratorForCurrentPageRefresh();
        public abstract bool CanRefreshCurrentPage { get; }

        public abstract int MaxPageCount { get; set; }
    }
}
