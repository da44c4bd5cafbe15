using System;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    /// <summary>
    /// A searcher that retrieves search results from a TM language direction for a regular source search
    /// of a TM language direction.  Refrain from calling TranslationMemoryIterator.Fetch() directly on
    /// the iterator and instead call one of the Search... methods.  Additionally, only set TranslationMemoryIterator.Filter
    /// directly on the iterator.
    /// </summary>
    internal partial class RegularTmSearcher : AbstractTmSearcher
    {
        /// <summary>
        /// Initialized with the TM language direction to search.
        /// </summary>
        /// <param name="tmManagementObject">The TM language direction to search.</param>
        /// <param name="resultsDisplayer">The results displayer implementation that displays the returned results from the search.</param>
        public RegularTmSearcher(ITranslationMemoryLanguageDirectionManagementObject tmManagementObject, ISearchResultsDisplayer resultsDisplayer, IEventAggregator eventAggregator, IJobService jobService)
            : base(tmManagementObject, resultsDisplayer, eventAggregator, jobService)
        {
            // Must be created before ResetIterationState, which works through the Iterator
            // property.
            _iterator = new RegularIterator();

            // Need to reset in order to make sure that the PositionFrom and PositionTo values are
            // the defaults specified by Iterator.Reset()
            ResetIterationState();
        }

        #region IRegularTmIterator Members

        /// <summary>
        /// The regular TM iterator.
        /// </summary>
        public override TranslationMemoryIterator Iterator
        {
            get
            {
                return _iterator;
            }
        }

        public override bool CanRefreshCurrentPage
        {
            get { return true; }
        }

        /// <summary>
        /// Represents the currently displayed page of search results, saved during display of that
        /// page (or updated in the case of a refresh).
        /// </summary>
        private RegularIteratorPageState CurrentPageState { get; set; }

        #endregion

        public override int MaxPageCount
        {
            get { return _iterator.MaxCount; }
            set { _iterator.MaxCount = value; }
        }

        protected override void SetIteratorForCurrentPageRefresh()
        {
            // Can only refresh a page that was previously displayed, so if the current page isn't
            // available throw an error
            if (CurrentPageState == null)
            {
                throw new InvalidOperationException(StringResources.RegularTmSearcher_PageNotAvailable);
            }

            // Specify the records to retrieve in order to refresh the display of the page from the beginning
            // (using the first record on the page as the start and specifying forward retrieval)
            _iterator.PositionFrom = CurrentPageState.PositionFrom;
            // Both positions start at the page's first record, so a forward fetch refetches this
            // page from its beginning.
            _iterator.PositionTo = CurrentPageState.PositionFrom;
            _iterator.Forward = true;
        }

        protected override void StartSearch()
        {
            // We can safely assume that a direction change invalidates our current searched entries
            if (_iterator.PositionFrom == -1)
            {
                CurrentPageState = null;
            }

            RunSearch();
        }

        protected override void RunSearch()
        {
            // IsInitialSearch is captured now, when the job is made, not when it later runs.
            var job = new RegularSearchJobRequest(this, IsInitialSearch, _eventAggregator, _tmManagementObject);
            _jobService.ScheduleJob(job);
        }

        /// <summary>
        /// Saves the state of the iterator as it was before the search was performed.
        /// </summary>
        public void SaveIteratorStateBeforeSearch()
        {
            var regularIterator = _iterator;
            var savedState = new RegularIteratorPageState(regularIterator.PositionFrom, regularIterator.PositionTo, regularIterator.Forward);
            // Held on the iterator's CustomContext so RestoreIteratorToStateBeforeLastSearch can
            // read it back.
            Iterator.CustomContext = savedState;
        }

        /// <summary>
        /// Stores off the current state of the iterator after the results have been displayed, representing
        /// the iterator state at the time that the current page of results was shown.
        /// </summary>
        public void SaveIteratorStateForCurrentlyDisplayedResults()
        {
            CurrentPageState = new RegularIteratorPageState(_iterator.PositionFrom, _iterator.PositionTo, _iterator.Forward);
        }

        public void RestoreIteratorToStateBeforeLastSearch()
        {
            // Throws when no search has saved a state before.
            if (Iterator.CustomContext == null)
            {
                throw new InvalidOperationException(StringResources.RegularTmSearcher_StateCouldNotBeRestored);
            }

            // Restore the iterator back to its pre-search state
            var savedState = (RegularIteratorPageState)Iterator.CustomContext;
            var regularIterator = _iterator;
            regularIterator.PositionFrom = savedState.PositionFrom;
            regularIterator.PositionTo = savedState.PositionTo;
            regularIterator.Forward = savedState.Forward;
        }
    }
}
