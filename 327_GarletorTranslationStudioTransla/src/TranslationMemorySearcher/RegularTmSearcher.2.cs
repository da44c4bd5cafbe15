/*
 * Pages through the units of a translation memory language direction. For each search it sets
 * bounds on a RegularIterator according to the last search action, then schedules a
 * RegularSearchJobRequest on the job service. Two iterator snapshots are kept: one taken before
 * each search, and one for the search whose results are on screen, built from the first.
 * Refreshing the current page restores the on-screen snapshot and is offered only after that
 * snapshot exists.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher
{
	internal class RegularTmSearcher : AbstractTmSearcher
	{
		/// <summary>
		/// Set by SaveIteratorStateBeforeSearch and restored by
		/// RestoreIteratorToStateBeforeLastSearch.
		/// </summary>
		protected RegularIteratorPageState _iteratorStateBeforeCurrentSearch;
		protected RegularIteratorPageState _iteratorStateBeforeCurrentlyDisplayedResults;

		public RegularIterator RegularIterator;
		public override TranslationMemoryIterator Iterator => RegularIterator;

		public RegularTmSearcher(ITranslationMemoryLanguageDirectionManagementObject tmManagementObject,
			ISearchResultsDisplayer resultsDisplayer, IEventAggregator eventAggregator, IJobService jobService) :
			base(tmManagementObject, resultsDisplayer, eventAggregator, jobService)
		{
			// Assigned before ResetIterationState so the Iterator override is not null during that
			// call.
			RegularIterator = new RegularIterator();
			ResetIterationState();
		}

		public override bool CanRefreshCurrentPage => HasCurrentlyDisplayedResultsState();

		public int TotalNumberOfPages { get; set; }

		public override int MaxPageCount
		{
			get => RegularIterator.MaxCount;
			set => RegularIterator.MaxCount = value;
		}

		protected override void SetIteratorForCurrentPageRefresh()
		{
			RestoreIteratorToStateBeforeCurrentlyDisplayedResults();
		}

		protected override void StartSearch()
		{
			SetTotalPagesNumber();
			// A refresh restarts the iterator forward from its start and marks the first page.
			if (LastAction.Equals(SearcherLastAction.RefreshCurrentPage))
			{
				Iterator.Forward = true;
				RegularIterator.Reset();
				IsFirstPage = true;
			}
			if (LastAction.Equals(SearcherLastAction.SearchCertainPage))
			{
				SetCertainPageBoundaries();
			}
			else if (LastAction.Equals(SearcherLastAction.SearchLastPage))
			{
				SetLastPageBoundaries();
				IsLastPage = true;
			}
			RunSearch();
		}

		protected override void RunSearch()
		{
			_jobService.ScheduleJob(new RegularSearchJobRequest(this, IsInitialSearch, _eventAggregator, _tmManagementObject));
		}

		private void SetCertainPageBoundaries()
		{
			// Jumps to the requested page by making GetPosition the forward end bound.
			var position = GetPosition;
			Iterator.Forward = true;
			RegularIterator.PositionTo = position;
		}

		private void SetLastPageBoundaries()
		{
			var languageDirection = _tmManagementObject.LanguageDirection;
			var maxNumberOfResults = languageDirection.GetTranslationUnitCount();
			var currentPagesNumber = TotalNumberOfPages;
			// Example: 230 units at 100 per page gives 3 pages, and 300 is not below 230, so
			// PositionTo becomes 230 - 100 = 130.
			if (currentPagesNumber * MaxPageCount < maxNumberOfResults)
			{
				RegularIterator.PositionTo = currentPagesNumber * MaxPageCount;
			}
			else
			{
				RegularIterator.PositionTo = maxNumberOfResults - MaxPageCount;
			}
		}

		private void SetTotalPagesNumber()
		{
			var languageDirection = _tmManagementObject.LanguageDirection;
			var maxNumberOfResults = languageDirection.GetTranslationUnitCount();
			// Ceiling division. With 100 per page, 230 units gives 2.3, which rounds to 2 and is
			// then raised to 3. 250 units gives 2.5, which rounds away from zero to 3 with no
			// raise. A MaxPageCount of zero makes decimal.Divide throw.
			var preciseResult = decimal.Divide(maxNumberOfResults, MaxPageCount);
			var roundedResult = decimal.Round(decimal.Divide(maxNumberOfResults, MaxPageCount), MidpointRounding.AwayFromZero);
			if (preciseResult > roundedResult)
			{
				roundedResult++;
			}
			TotalNumberOfPages = (int)roundedResult;
		}

		public void SaveIteratorStateBeforeSearch()
		{
			_iteratorStateBeforeCurrentSearch = new RegularIteratorPageState(RegularIterator.PositionFrom,
				RegularIterator.PositionTo, RegularIterator.Forward);
		}

		public void SaveIteratorStateForCurrentlyDisplayedResults()
		{
			// Does nothing until a pre-search snapshot has been taken.
			if (_iteratorStateBeforeCurrentSearch != null)
			{
				_iteratorStateBeforeCurrentlyDisplayedResults = new RegularIteratorPageState(_iteratorStateBeforeCurrentSearch);
			}
		}

		public void RestoreIteratorToStateBeforeLastSearch()
		{
			// Without a snapshot the iterator is left as it is.
			if (_iteratorStateBeforeCurrentSearch == null)
			{
				return;
			}
			RegularIterator.PositionFrom = _iteratorStateBeforeCurrentSearch.PositionFrom;
			RegularIterator.PositionTo = _iteratorStateBeforeCurrentSearch.PositionTo;
			RegularIterator.Forward = _iteratorStateBeforeCurrentSearch.Forward;
		}

		private bool HasCurrentlyDisplayedResultsState()
		{
			return _iteratorStateBeforeCurrentlyDisplayedResults != null;
		}

		private void RestoreIteratorToStateBeforeCurrentlyDisplayedResults()
		{
			if (_iteratorStateBeforeCurrentlyDisplayedResults == null)
			{
				return;
			}
			RegularIterator.PositionFrom = _iteratorStateBeforeCurrentlyDisplayedResults.PositionFrom;
			RegularIterator.PositionTo = _iteratorStateBeforeCurrentlyDisplayedResults.PositionTo;
			RegularIterator.Forward = _iteratorStateBeforeCurrentlyDisplayedResults.Forward;
		}
	}
}
