/*
 * Runs one duplicate-source search as a background job. Execute asks the searcher to run the
 * search and keeps the translation units it returns. AfterExecute runs once the job ends: it sets
 * the searcher's first and last page flags, hands the units to the results displayer, and
 * publishes events that enable or disable the first and last page buttons. A failed job goes to
 * the global exception handler instead.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events;
using System;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    internal class DuplicateSearchJobRequest : AbstractJobRequest
    {
        private readonly DuplicateTmSearcher _searcher;
        private readonly IEventAggregator _eventAggregator;
        private TranslationUnit[] _tus;

        public DuplicateSearchJobRequest(DuplicateTmSearcher searcher, IEventAggregator eventAggregator)
            : base(StringResources.MaintenanceSession_SearchJobRequest_Name, true)
        {
            _searcher = searcher;
            _eventAggregator = eventAggregator;
        }

        public override void Execute(IJobExecutionContext context)
        {
            _tus = _searcher.PerformSearch();
        }

        public override void AfterExecute(IJob job)
        {
            // A null result becomes an empty array, so the length checks below and the displayer
            // always get an array.
            if (_tus == null)
            {
                _tus = Array.Empty<TranslationUnit>();
            }

            if (job.Status == JobStatus.Completed)
            {
                // A new search is always on the first page, and it is also the last page when it
                // returned nothing. For other moves, any units put the searcher between the ends.
                // An empty page means the end in the current direction was reached: forward marks
                // the last page and backward marks the first.
                if (_searcher.LastAction == SearcherLastAction.SearchFirstPage)
                {
                    _searcher.IsFirstPage = true;
                    _searcher.IsLastPage = _tus.Length == 0;
                }
                else if (_tus.Length != 0)
                {
                    _searcher.IsLastPage = false;
                    _searcher.IsFirstPage = false;
                }
                else if (_searcher.Iterator.Forward)
                {
                    _searcher.IsLastPage = true;
                }
                else
                {
                    _searcher.IsFirstPage = true;
                }

                _searcher.ResultsDisplayer.DisplaySearchResults(_tus, _searcher.IsInitialSearch);
                // Cleared after display so that only the first display of a search passes true.
                _searcher.IsInitialSearch = false;

                RefreshUi();
            }
            else if (job.Status == JobStatus.Failed)
            {
                GlobalServices.ExceptionHandlingService.HandleException(job.Exception);
            }
        }

        private void RefreshUi()
        {
            // Each button is enabled while its end has not been reached; for example, IsFirstPage
            // false enables the first-page button.
            _eventAggregator.Publish(new TmActiveMaintenanceSessionFirstPageEnabler(!_searcher.IsFirstPage));
            _eventAggregator.Publish(new TmActiveMaintenanceSessionLastPageEnabler(!_searcher.IsLastPage));
        }
    }
}
