/*
 * Runs one page fetch of a regular TM search as a background job, then updates the searcher and
 * the screen. Execute saves the iterator state and calls GetTranslationUnits repeatedly until one
 * of three things happens: a full page is gathered, a fetch scans nothing, or the job is
 * cancelled. It then trims the gathered units to one page and moves the iterator bounds onto that
 * page. AfterExecute sets the first and last page flags and restores the iterator when a move
 * found nothing. It then passes the units to the results displayer, saves the displayed page state
 * for later refresh, and publishes page button and page number events.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Conditions.Events;
using System;
using System.Collections.Generic;
using System.Globalization;
using static Garletor.LanguagePlatform.TranslationMemory.DuplicateIterator;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
    internal class RegularSearchJobRequest : AbstractJobRequest
    {
        private readonly RegularTmSearcher _searcher;
        private TranslationUnit[] _tus;
        /// <summary>
        /// Captured when the job is created, so the displayer gets the searcher's IsInitialSearch
        /// as it was at scheduling time, not when the job finishes.
        /// </summary>
        private readonly bool _initialSearch;
        private readonly IEventAggregator _eventAggregator;
        private readonly Garletor.TranslationStudio.Api.TranslationMemoryManager.ITranslationMemoryLanguageDirectionManagementObject _tmManagementObject;

        public RegularSearchJobRequest(RegularTmSearcher searcher, bool initialSearch, IEventAggregator eventAggregator, 
            Garletor.TranslationStudio.Api.TranslationMemoryManager.ITranslationMemoryLanguageDirectionManagementObject tmManagementObject)
            : base(StringResources.MaintenanceSession_SearchJobRequest_Name, true)
        {
            _searcher = searcher;
            _initialSearch = initialSearch;
            _eventAggregator = eventAggregator;
            _tmManagementObject = tmManagementObject;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // Saved first so that a cancellation here, or an empty result in AfterExecute, can put
            // the iterator back where it was before this job.
            _searcher.SaveIteratorStateBeforeSearch();

            var searchResults = new List<TranslationUnit>();

            Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemoryLanguageDirection languageDirection = _tmManagementObject.LanguageDirection;

            int count = languageDirection.GetTranslationUnitCount();
            // When the TM has no units, Execute returns before any fetch and leaves _tus null,
            // which AfterExecute turns into an empty array.
            if (count <= 0)
            {
                // "GetTranslationUnits()" will return an empty array in this case
                // In turn, this means we'll get in SetIteratorPositions() and modify
                // the iterator so that the next probable search will fail (because
                // PositionFrom = PositionTo)
                return;
            }

            // we need to have a big enough scan
            _searcher.RegularIterator.MaxScan = 10 * _searcher.RegularIterator.MaxCount;

            // since we are sure to use the Forward/Backward paging we need this in order to reset the iterator position in case there are no results whatsoever
            // ( Translation Memories are "sparsed", not every ResourceId to increment contains a translation unit )
            int positionStart = _searcher.RegularIterator.Forward ? _searcher.RegularIterator.PositionTo : _searcher.RegularIterator.PositionFrom;

            // positionStart is the bound the new page grows from: forward moves on from the
            // previous PositionTo, and backward moves back from the previous PositionFrom. MaxScan
            // is set to ten times the page size, for example 500 for a MaxCount of 50.
            bool stillScanning = true;

            // Each pass adds the results of one fetch. A single fetch may return fewer than a
            // page, so fetching repeats until the page is full or the last fetch scanned no units.
            while (stillScanning)
            {
                if (context.CancelRequested)
                {
                    // On cancellation the iterator goes back to its saved state and nothing
                    // gathered is kept, so _tus stays null.
                    _searcher.RestoreIteratorToStateBeforeLastSearch();
                    return;
                }

                searchResults = PerformSearch(searchResults, languageDirection);

                stillScanning = IsStillScanning(searchResults);

                // Progress is the share of one page gathered so far, capped at 100.
                int percent = CalculatePercentRetreived(searchResults);
                context.ReportProgress(percent);
            }

            // Trimming must come before SetIteratorPositions, because the new bounds are read from
            // the units kept in _tus.
            DiscardUnwantedTus(searchResults);
            SetIteratorPositions(positionStart);
        }

        public override void AfterExecute(IJob job)
        {
            if (_tus == null)
            {
                _tus = Array.Empty<TranslationUnit>();
            }

            if (job.Status == JobStatus.Completed)
            {
                // Search-first always marks the first page, and also the last when it is empty;
                // search-last marks the last page outright. For other moves, any units put the
                // searcher between the ends. An empty result marks the end reached in the current
                // direction and returns the iterator to its state before this search.
                if (_searcher.LastAction == SearcherLastAction.SearchFirstPage)
                {
                    _searcher.IsFirstPage = true;
                    _searcher.IsLastPage = _tus.Length == 0;
                }
                else if (_searcher.LastAction == SearcherLastAction.SearchLastPage)
                {
                    _searcher.IsFirstPage = false;
                    _searcher.IsLastPage = true;
                }
                else if (_tus.Length != 0)
                {
                    _searcher.IsLastPage = false;
                    _searcher.IsFirstPage = false;
                }
                else
                {
                    if (_searcher.RegularIterator.Forward)
                    {
                        _searcher.IsLastPage = true;
                    }
                    else
                    {
                        _searcher.IsFirstPage = true;
                    }

                    _searcher.RestoreIteratorToStateBeforeLastSearch();
                }

                // DisplaySearchResults reports whether it showed the units, and only then is the
                // page state saved. SetIteratorForCurrentPageRefresh later reads that state to
                // refresh this page.
                var displayed = _searcher.ResultsDisplayer.DisplaySearchResults(_tus, _initialSearch);

                _searcher.IsInitialSearch = false;

                //If the search results have been displayed, we must update the 
                // saved iterator state accordingly so that it corresponds correctly with what the
                // user has in front of their eyes
                if (displayed)
                {
                    _searcher.SaveIteratorStateForCurrentlyDisplayedResults();
                }

                RefreshUi();
            }
            else if (job.Status == JobStatus.Failed)
            {
                // A failed job shows its exception through the results displayer, and the page
                // flags are left unchanged.
                _searcher.ResultsDisplayer.ShowError(job.Exception);
            }
        }

        private void RefreshUi()
        {
            // Page numbers are only worked out for TMs with more than 10 units. Smaller ones
            // publish "0" and leave the button states as they were.
            if (_tmManagementObject.LanguageDirection.GetTranslationUnitCount() > 10)
            {
                decimal decimalValue = decimal.Divide(_searcher.RegularIterator.PositionTo, _searcher.MaxPageCount);

                var roundedValue = _searcher.RegularIterator.PositionTo / _searcher.MaxPageCount;

                var totalNumberOfPages = _searcher.TotalNumberOfPages;

                // The current page is PositionTo divided by the page size, rounded up. For
                // example, PositionTo 120 with MaxPageCount 50 gives 2.4 against integer 2, so
                // page 3; PositionTo 100 gives exactly 2, so page 2.
                decimal currentPage = decimalValue > roundedValue ? Math.Ceiling(decimalValue) : roundedValue;

                // A single page disables both buttons, page 1 enables only the last-page button,
                // the last page enables only the first-page button, and a page in between enables
                // both. The number published is the current page, or the total on a single or last
                // page.
                if (totalNumberOfPages == 1)
                {
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionFirstPageEnabler(false));
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionLastPageEnabler(false));
                    _eventAggregator.Publish(new TmPaginationUtils(totalNumberOfPages.ToString()));
                }
                else if (currentPage == 1)
                {
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionFirstPageEnabler(false));
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionLastPageEnabler(true));
                    _eventAggregator.Publish(new TmPaginationUtils(currentPage.ToString(CultureInfo.InvariantCulture)));
                }
                else if (currentPage == _searcher.TotalNumberOfPages)
                {
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionFirstPageEnabler(true));
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionLastPageEnabler(false));
                    _eventAggregator.Publish(new TmPaginationUtils(_searcher.TotalNumberOfPages.ToString()));
                }
                else if (currentPage < _searcher.TotalNumberOfPages && currentPage != 1)
                {
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionFirstPageEnabler(true));
                    _eventAggregator.Publish(new TmActiveMaintenanceSessionLastPageEnabler(true));
                    _eventAggregator.Publish(new TmPaginationUtils(currentPage.ToString(CultureInfo.InvariantCulture)));
                }
            }
            else
            {
                _eventAggregator.Publish(new TmPaginationUtils("0"));
            }
        }

        /// <summary>
        /// Moves the iterator so it brackets the kept units. Forward: PositionFrom becomes pos and
        /// PositionTo the last unit's id. Backward: PositionTo becomes pos and PositionFrom one
        /// below the first unit's id, so a first id of 101 gives 100. With no units both become
        /// pos.
        /// </summary>
        private void SetIteratorPositions(int pos)
        {
            if (_tus.Length == 0)
            {
                _searcher.RegularIterator.PositionFrom = _searcher.RegularIterator.PositionTo = pos;
                return;
            }

            if (_searcher.RegularIterator.Forward)
            {
                _searcher.RegularIterator.PositionFrom = pos;
                _searcher.RegularIterator.PositionTo = _tus[_tus.Length - 1].ResourceId.Id;
            }
            else
            {
                _searcher.RegularIterator.PositionTo = pos;
                _searcher.RegularIterator.PositionFrom = _tus[0].ResourceId.Id - 1;
            }
        }

        /// <summary>
        /// The gathered list can exceed a page because whole fetches are added. Forward keeps the
        /// first MaxCount units and backward the last MaxCount, which are the ones nearest the
        /// starting bound. For example, with 70 units and MaxCount 50, forward keeps indices 0 to
        /// 49 and backward keeps 20 to 69.
        /// </summary>
        private void DiscardUnwantedTus(List<TranslationUnit> searchResults)
        {
            if (searchResults.Count > _searcher.RegularIterator.MaxCount)
            {
                if (_searcher.RegularIterator.Forward)
                {
                    _tus = searchResults.GetRange(0, _searcher.RegularIterator.MaxCount).ToArray();
                }
                else
                {
                    _tus = searchResults.GetRange(searchResults.Count - _searcher.RegularIterator.MaxCount,
                        _searcher.RegularIterator.MaxCount).ToArray();
                }
            }
            else
            {
                _tus = searchResults.ToArray();
            }
        }

        private bool IsStillScanning(List<TranslationUnit> searchResults)
        {
            // Stops once a page is gathered, or when the last fetch scanned no units.
            return searchResults.Count < _searcher.RegularIterator.MaxCount && _searcher.RegularIterator.ScannedTranslationUnits > 0;
        }

        private int CalculatePercentRetreived(List<TranslationUnit> searchResults)
        {
            int percent;

            if (searchResults.Count < _searcher.RegularIterator.MaxCount)
            {
                // For example, 20 units of a 50-unit page give 40 percent.
                percent = (int)(100d * searchResults.Count / _searcher.RegularIterator.MaxCount);
            }
            else
            {
                percent = 100;
            }

            return percent;
        }

        private List<TranslationUnit> PerformSearch(List<TranslationUnit> searchResults,Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemoryLanguageDirection languageDirection)
        {
            // The searcher's iterator field is passed by ref, so the call updates the searcher's
            // own iterator and the next pass continues from there. Backward results are inserted
            // at the front so the list stays in record order, which DiscardUnwantedTus and
            // SetIteratorPositions rely on.
            var results = languageDirection.GetTranslationUnits(ref _searcher.RegularIterator);
            if (results != null && results.Length > 0)
            {
                if (_searcher.RegularIterator.Forward)
                {
                    searchResults.AddRange(results);
                }
                else
                {
                    searchResults.InsertRange(0, results);
                }
            }
           
            return searchResults;
        }
    }
}
