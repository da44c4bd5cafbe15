using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    /// <summary>
    /// A searcher that retrieves search results from a TM language direction for a duplicate source
    /// search of a TM language direction.
    /// </summary>
    internal class DuplicateTmSearcher : AbstractTmSearcher
    {
        protected DuplicateIterator _iterator;

        public DuplicateTmSearcher(ITranslationMemoryLanguageDirectionManagementObject tmManagementObject, ISearchResultsDisplayer resultsDisplayer, IEventAggregator eventAggregator, IJobService jobService)
            : base(tmManagementObject, resultsDisplayer, eventAggregator, jobService)
        {
            // The iterator must exist before ResetIterationState, which reads it through Iterator.
            _iterator = new DuplicateIterator();

            // Need to reset in order to make sure that the PositionFrom and PositionTo values are
            // the defaults specified by Iterator.Reset()
            ResetIterationState();
        }

        public override bool CanRefreshCurrentPage
        {
            get { return false; }
        }

        public override int MaxPageCount
        {
            get { return _iterator.MaxCount; }
            set { _iterator.MaxCount = value; }
        }

        /// <summary>
        /// Does nothing for duplicate searchers.  No call to this method should ever be required
        /// because the CanRefreshCurrentPage property will be false.
        /// </summary>
        protected override void SetIteratorForCurrentPageRefresh()
        {
        }

        /// <summary>
        /// The iterator for retrieving duplicate search results from a translation memory language direction.
        /// </summary>
        public override TranslationMemoryIterator Iterator
        {
            get { return _iterator; }
        }

        /// <summary>
        /// Performs the search 'behind the scenes' in a background thread.
        /// </summary>
        protected override void StartSearch()
        {
            RunSearch();
        }

        protected override void RunSearch()
        {
            var job = new DuplicateSearchJobRequest(this, _eventAggregator);
            _jobService.ScheduleJob(job);
        }

        /// <summary>
        /// Performs the duplicate search.
        /// </summary>
        /// <returns></returns>
        public TranslationUnit[] PerformSearch()
        {
            // Passed by ref, so the call may replace the iterator; later reads must use the field,
            // not a saved copy.
            var searchResults = _tmManagementObject.LanguageDirection.GetDuplicateTranslationUnits(ref _iterator);

            // A null result is returned without changing positions.
            if (searchResults != null && searchResults.Length == 0)
            {
                // After an empty page, the boundary hash is stepped back by one in the direction
                // travelled.
                if (_iterator.Forward)
                {
                    _iterator.PositionFrom.Hash--;
                }
                else
                {
                    _iterator.PositionTo.Hash++;
                }
            }

            return searchResults;
        }
    }
}
