/*
 * Runs a term search over a list of termbases, with one worker thread per termbase, and turns the
 * provider results into term recognition hits. Search(string) builds or reuses the per-termbase
 * parameters, resolves the source and target indexes, and may narrow them with IndexMatching. It
 * then runs either a batched sequential search, which stops at the first batch with hits, or a
 * parallel search that merges all results and trims them to SearchDepth. Each thread fills its own
 * SearchThreadParam with hits and a SearchInfo. Afterwards, each termbase's next and previous
 * paging positions are copied back into its parameters so that SearchNext and SearchPrevious can
 * continue from them. A thread list shared with Abort marks a search in progress, so only one
 * search may run at a time.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    public abstract class MultitermSearch
    {
        /// <summary>
        /// Hits from the termbase with exactly this name also get their full entry attached in
        /// GetTermRecognitionHits.
        /// </summary>
        private const string LanguageCloudProviderName = "GARLETOR Language Cloud Terminology";
        protected static ILog Log = LogManager.GetLogger(typeof(MultitermSearch));
        /// <summary>
        /// True only while Abort is stopping threads; a join that is interrupted by
        /// ThreadAbortException during that window is rethrown as SearchAbortException.
        /// </summary>
        private bool _aborting;
        /// <summary>
        /// Kept between calls because its StartingPosNext and StartingPosPrev values drive paging.
        /// </summary>
        private List<TermbaseSearchParams> _searchParams;
        private readonly object _searchThreadsObj = new object();
        /// <summary>
        /// Threads of the running search; a non-empty list makes a new Search call throw.
        /// </summary>
        private readonly List<Thread> _searchingThreads = new List<Thread>();

        #region Properties
        public IList<TermbaseContext> TermbaseContextList { get; set; }
        public SearchMode SearchMode { get; set; }
        public SearchOrder SearchOrder { get; set; }
        public SearchDirection SearchDirection { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
        public bool TargetRequired { get; set; }
        public bool MatchIndexes { get; set; }
        public bool IgnoreFilters { get; set; }
        public virtual int SearchDepth { get; set; }

        protected ILanguage SourceIndex { get; set; }

        protected ILanguage TargetIndex { get; set; }

        protected string SearchExpression { get; set; }
        #endregion
        protected bool SearchOnly { set; get; }

        /// <summary>
        /// By default the search runs in sequential batches, matches indexes by label, ignores
        /// filters and asks providers for markup.
        /// </summary>
        protected MultitermSearch()
        {
            TargetRequired = false;
            SearchOrder = SearchOrder.Sequential;
            MatchIndexes = true;
            IgnoreFilters = true;
            SearchOnly = false;
        }

        #region Search
        internal List<ITermRecognitionHit> Search(string text)
        {
            SearchExpression = text;
            Log.DebugFormat("Starting a new term find for \"{0}\"", SearchExpression);

            lock (_searchThreadsObj)
            {
                if (_searchingThreads.Count > 0)
                    throw new InvalidOperationException("Find terms is in progress!Wait to finish the current operation or abort it.");
            }

            // An empty termbase list gives an empty result and leaves the stored parameters as
            // they were.
            if (TermbaseContextList.Count == 0)
                return new List<ITermRecognitionHit>();

            // If every termbase has searching disabled, the first one is searched anyway.
            var contextList = TermbaseContextList.Where(t => t.Termbase.SearchEnabled).ToList();
            //Just to be sure that at least one termbase will be searched
            if (contextList.Count ==0)
                contextList.Add(TermbaseContextList[0]);
            // Params are built afresh for each new search, from its text, SearchDepth and
            // termbases, and reused when paging, so SearchNext and SearchPrevious keep the paging
            // positions stored in them.
            if (_searchParams == null || SearchDirection == SearchDirection.Search)
            {
                _searchParams = new List<TermbaseSearchParams>();
                foreach (var context in contextList)
                {
                    var fParam = new TermbaseSearchParams(context);
                    fParam.SearchExpresion = text;
                    fParam.MaxHits = SearchDepth;
                    _searchParams.Add(fParam);
                }
            }
            // With no Source label, the source index is taken from the first context that has one;
            // LINQ First throws when no context has a source index. A label that no termbase knows
            // gives null, which IndexMatching then treats as matching nothing.
            SourceIndex = !string.IsNullOrEmpty(Source) ? IndexFromLabel(Source) : TermbaseContextList.First(tcx => tcx.SourceIndex != null).SourceIndex;
           

            if (TargetRequired)
            {
                // Without a Target label, the source index is used as the target.
                TargetIndex = !string.IsNullOrEmpty(Target) ?
                    IndexFromLabel(Target) : SourceIndex;
            }


            // Index matching runs only for a new search that was given a Source or Target label.
            // Paging calls and searches without labels instead just drop termbases that have no
            // source index.
            if (MatchIndexes && SearchDirection == SearchDirection.Search &&
                (!String.IsNullOrEmpty(Source) || !String.IsNullOrEmpty(Target)))
            {
                IndexMatching.MatchIndexes(SourceIndex, TargetIndex, TargetRequired, ref _searchParams);
            }
            else
            {
                _searchParams = _searchParams.Where(ts => ts.TermbaseContext.SourceIndex != null).ToList();
            }

            return Search(_searchParams);
        }

        /// <summary>
        /// Takes ready-made parameters and chooses the run mode: Sequential uses the batched
        /// search, and every other order uses the all-at-once search.
        /// </summary>
        internal List<ITermRecognitionHit> Search(List<TermbaseSearchParams> searchParams)
        {
            Log.DebugFormat("Starting a new term find for \"{0}\"", SearchExpression);

            lock (_searchingThreads)
            {
                if (_searchingThreads.Count > 0)
                    throw new InvalidOperationException("Find terms is in progress!Wait to finish the current operation or abort it.");
            }

            return SearchOrder == SearchOrder.Sequential ? ExecuteHierarhicalSearch(searchParams) : ExecuteSearch(searchParams);
        }
        #endregion

        #region SearchExecution
        /// <summary>
        /// Starts one thread per termbase at once and waits for all of them. It then merges their
        /// hits in termbase order and writes each termbase's resulting paging positions back into
        /// its parameters for the next page request.
        /// </summary>
        private List<ITermRecognitionHit> ExecuteSearch(IReadOnlyList<TermbaseSearchParams> termbasesParams)
        {
            var searchParams = new SearchThreadParam[termbasesParams.Count];
            List<ITermRecognitionHit> result = null;

            var allSearchInfo = new List<ISearchInfo>();

            for (var i = 0; i < termbasesParams.Count; i++)
            {
                var sp = new SearchThreadParam { TermbaseSearchParams = termbasesParams[i], Pos = i };
                searchParams[i] = sp;
                var t = new Thread(SearchProcedure);
                _searchingThreads.Add(t);
                t.Start(sp);
            }

            // Each failure other than an abort during Abort is only logged, so the merged result
            // still contains the hits of the threads that finished.
            foreach (var t in _searchingThreads)
            {
                try
                {
                    t.Join();
                }
                catch (ThreadAbortException ex)
                {
                    Log.DebugFormat("Current term find operation has been aborded:{0}", ex);
                    if (_aborting)
                        throw new SearchAbortException(SearchExpression, "Term find operation has been aborded.");
                }
                catch (Exception ex)
                {
                    Log.DebugFormat("Exception waiting for thread:\"{0}\"\nException: {1}", t.Name, ex);
                }
            }

            lock (_searchThreadsObj)
            {
                _searchingThreads.Clear();
            }
            switch (SearchOrder)
            {
                case SearchOrder.Sequential:
                    result = GetSequentialSearchResults(searchParams, allSearchInfo);
                    break;
                case SearchOrder.Parallel:
                    List<ISearchInfo> info;
                    // GetParallelSearchResults can move the positions held by the same SearchInfo
                    // objects, and the loop below then copies those positions into the parameters.
                    result = GetParallelSearchResults(searchParams, SearchDepth, SearchDirection, out info);
                    break;
            }

            foreach (var sp in searchParams)
            {
                sp.TermbaseSearchParams.StartingPosPrev = sp.SearchInfo.StartPosSearchPrev;
                sp.TermbaseSearchParams.StartingPosNext = sp.SearchInfo.StartPosSearchNext;
            }

            return result;
        }


        /// <summary>
        /// Searches termbases in batches of three and stops after the first batch that produces
        /// hits. For example, with seven termbases the batches are positions 0–2, 3–5 and 6. If the
        /// second batch has hits, position 6 is never started and its slot stays null, which is why
        /// the write-back loop checks for null. With no termbases, the loop never runs and null is
        /// returned.
        /// </summary>
        private List<ITermRecognitionHit> ExecuteHierarhicalSearch(List<TermbaseSearchParams> termbasesParams)
        {
            var searchParams = new SearchThreadParam[termbasesParams.Count];
            List<ITermRecognitionHit> result = null;

            for (var i = 0; i < termbasesParams.Count; i++)
            {
                var sp = new SearchThreadParam();
                sp.TermbaseSearchParams = termbasesParams[i];
                sp.Pos = i;

                searchParams[i] = sp;
                var t = new Thread(SearchProcedure);
                _searchingThreads.Add(t);
                t.Start(sp);


                // A batch closes after every third thread and after the last one; all of its
                // threads are joined before its results are read.
                if (((i + 1) % 3) == 0 || i == termbasesParams.Count - 1)
                {
                    foreach (var t1 in _searchingThreads)
                    {
                        try
                        {
                            t1.Join();
                        }
                        catch (ThreadAbortException ex)
                        {
                            Log.DebugFormat("Current term find operation has been aborded:{0}", ex);
                            if (_aborting)
                            {
                                throw new SearchAbortException(SearchExpression, "Term find operation has been aborded.");
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.DebugFormat("Exception waiting for thread:\"{0}\"\nException: {1}", t1.Name, ex);
                        }

                    }

                    lock (_searchThreadsObj)
                    {
                        _searchingThreads.Clear();
                    }
                    // Only this batch's window is examined, and any hits stop the loop, so later
                    // termbases are never searched.
                    result = GetHierarchicalSearchResults(searchParams, i);
                    if (result.Count > 0)
                        break;
                }
            }

            lock (_searchThreadsObj)
            {
                _searchingThreads.Clear();
            }

            foreach (var sp in searchParams)
            {
                if (sp != null && sp.SearchInfo != null)
                {
                    sp.TermbaseSearchParams.StartingPosPrev = sp.SearchInfo.StartPosSearchPrev;
                    sp.TermbaseSearchParams.StartingPosNext = sp.SearchInfo.StartPosSearchNext;
                }
            }

            return result;
        }

        /// <summary>
        /// Body of each worker thread. Its outcome always goes into the shared SearchThreadParam
        /// and is never returned: the hits plus a SearchInfo on success, or only a SearchInfo
        /// holding the error code and message on failure, with the hits left null.
        /// </summary>
        private void SearchProcedure(object searchParams)
        {
            var param = (SearchThreadParam)searchParams;
            var tbParams = param.TermbaseSearchParams;

            Thread.CurrentThread.Name = "Searching thread for:" + param.TermbaseSearchParams.TermbaseContext.Termbase.Name;
            Log.DebugFormat("Start searching thread for: {0}", param.TermbaseSearchParams.TermbaseContext.Termbase.Name);
            var searchSpace = 0;

            try
            {
                IList<SearchMarkupResult> searchMarkupResult;

                var terMarkupProvider = tbParams.TermbaseContext.Termbase as ITerminologyMarkupProvider;
                // Providers that can mark up results are asked for that, unless SearchOnly is set;
                // otherwise the plain search results are converted into markup results without
                // positions.
                if (terMarkupProvider != null && !SearchOnly)
                {
                    searchMarkupResult = GetResultsFromTerminologyProvider(tbParams, terMarkupProvider);
                }
                else
                {
                    searchMarkupResult = ConvertToSearchMarkupResult(GetSearchResultsFromTerminologyProvider(tbParams), tbParams.TermbaseContext);
                }
                SearchInfo searchingInfo;
                param.TermRecognitionHits = GetTermRecognitionHits(tbParams, searchMarkupResult, SearchDirection, searchSpace, out searchingInfo);

                param.SearchInfo = searchingInfo;
            }
            catch (COMException ex)
            {
                var info = new SearchInfo();
                info.SetSearchContext(tbParams);
                info.SetComError(ex);
                param.SearchInfo = info;
            }

            catch (Exception ex)
            {
                var info = new SearchInfo();
                info.SetSearchContext(tbParams);
                info.SetError(ex);
                param.SearchInfo = info;
            }
        }

        /// <summary>
        /// Copies plain results into markup results. A null list passes through as null, for
        /// example when paging has no stored position, and the caller then reads that as no hits. A
        /// missing termbase name falls back to the context's termbase name.
        /// </summary>
        private IList<SearchMarkupResult> ConvertToSearchMarkupResult(IList<SearchResult> list, TermbaseContext termbaseContext)
        {
            if (list == null) return null;
            var result = new List<SearchMarkupResult>();
            foreach (var smc in list)
            {
                SearchMarkupResult smr;
                var obj = smc as SearchResultWithTermbaseName;
                if (obj != null)
                {
                    smr = new SearchMarkupResultWithTermbaseName
                    {
                        Id = obj.Id,
                        Language = obj.Language,
                        Score = obj.Score,
                        Text = obj.Text,
                        TermbaseName = obj.TermbaseName ?? termbaseContext.Termbase.Name
                    };
                }
                else
                {
                    smr = new SearchMarkupResult
                    {
                        Id = smc.Id,
                        Language = smc.Language,
                        Score = smc.Score,
                        Text = smc.Text
                    };
                }
                result.Add(smr);

            }

            return result;
        }

        private IList<SearchMarkupResult> GetResultsFromTerminologyProvider(TermbaseSearchParams tbParams,
                                                                            ITerminologyMarkupProvider termbase)
        {
            return termbase.SearchAndMarkup(tbParams.SearchExpresion, tbParams.TermbaseContext.SourceIndex,
                                               tbParams.TermbaseContext.TargetIndex, 
                                               tbParams.MaxHits, SearchMode, TargetRequired);

        }

        /// <summary>
        /// A new search starts at entry 0. Paging uses the stored entry id and term, but only for
        /// IMultiTermTerminologyProvider termbases and only when the id is not -1, the value
        /// SearchInfo.SetNoHitsFound leaves when nothing was found in that direction. In every
        /// other case the result is null.
        /// </summary>
        private IList<SearchResult> GetSearchResultsFromTerminologyProvider(TermbaseSearchParams tbParams)
        {
            IList<SearchResult> result = null;
            var startsWith = 0;

            var mp = tbParams.TermbaseContext.Termbase as IMultiTermTerminologyProvider;

            switch (SearchDirection)
            {
                case SearchDirection.Search:
                    result = mp != null ?
                        mp.Search(tbParams.SearchExpresion, tbParams.TermbaseContext.SourceIndex, 
                        tbParams.TermbaseContext.TargetIndex, tbParams.MaxHits, startsWith, SearchMode,IgnoreFilters,TargetRequired)
                        : tbParams.TermbaseContext.Termbase.Search(tbParams.SearchExpresion, tbParams.TermbaseContext.SourceIndex, tbParams.TermbaseContext.TargetIndex, tbParams.MaxHits, 
                            SearchMode, TargetRequired);
                    break;
                case SearchDirection.SearchNext:
                    startsWith = tbParams.StartingPosNext.EntryId;
                    if (startsWith != -1 && mp != null)
                        result = mp.SearchNext(tbParams.SearchExpresion, tbParams.TermbaseContext.SourceIndex, tbParams.TermbaseContext.TargetIndex, tbParams.MaxHits,
                                               tbParams.StartingPosNext.GetTerm(), startsWith,  SearchMode, IgnoreFilters, TargetRequired);
                    break;
                case SearchDirection.SearchPrevious:
                    startsWith = tbParams.StartingPosPrev.EntryId;
                    if (startsWith != -1 && mp != null)
                        result = mp.SearchPrevious(tbParams.SearchExpresion, tbParams.TermbaseContext.SourceIndex, tbParams.TermbaseContext.TargetIndex, tbParams.MaxHits,
                                                   tbParams.StartingPosPrev.GetTerm(), startsWith,  SearchMode, IgnoreFilters, TargetRequired);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Takes the hits of the first termbase, by position, in the last three slots up to
        /// currentI that has any, and ignores the rest. Example: currentI = 6 checks slots 4, 5 and
        /// 6. Slots 4 and 5 already gave no hits, because an earlier batch with hits would have
        /// ended the search.
        /// </summary>
        private List<ITermRecognitionHit> GetHierarchicalSearchResults(SearchThreadParam[] searchParams, int currentI)
        {
            var resultList = new List<ITermRecognitionHit>();

            //we make sure that we consider the current batch,
            //but also we take into account the hit results on
            //first termabases

            for (var i = Math.Max(currentI - 2, 0); i <= currentI; i++)
            {
                var thr = searchParams[i].TermRecognitionHits;
                if (thr != null && thr.Length > 0)
                {
                    resultList.AddRange(thr);
                    break;
                }
            }

            return resultList;
        }

        private List<ITermRecognitionHit> GetSequentialSearchResults(SearchThreadParam[] searchParams, List<ISearchInfo> infoArray)
        {
            return GetAllOrderedResults(searchParams, infoArray);
        }

        /// <summary>
        /// Concatenates all hits in termbase order and trims them to maxHits. Forward searches keep
        /// the front of the list and a previous-page search keeps the end. Example: 25 hits with
        /// maxHits 10 gives hits 0–9 for Search or SearchNext, and hits 15–24 for SearchPrevious.
        /// Paging positions are recomputed only when something was cut.
        /// </summary>
        private List<ITermRecognitionHit> GetParallelSearchResults(SearchThreadParam[] searchParams, int maxHits, SearchDirection searchFunction, out List<ISearchInfo> searchInfo)
        {
            var allInfo = new List<ISearchInfo>();
            var list = GetAllOrderedResults(searchParams, allInfo);

            var total = list.Count;
            if (total > maxHits)
            {
                if ((searchFunction == SearchDirection.Search) ||
                    (searchFunction == SearchDirection.SearchNext))
                {
                    list.RemoveRange(maxHits, total - maxHits);
                }
                else
                {
                    list.RemoveRange(0, total - maxHits);
                }
            }

            searchInfo = allInfo;

            if (total > maxHits)
                GetParallelSearchPos(list, searchInfo);

            return list;
        }

        /// <summary>
        /// For each termbase that found hits, first restores the positions the search started from.
        /// It then sets the previous position to that termbase's first surviving hit and the next
        /// position to its last surviving hit. A termbase whose hits were all trimmed keeps its
        /// starting positions, so the next page asks it again from the same place.
        /// </summary>
        private void GetParallelSearchPos(List<ITermRecognitionHit> hits, List<ISearchInfo> searchInfo)
        {
            foreach (SearchInfo termbaseInfo in searchInfo)
            {
                if (termbaseInfo.HitsFound)
                {
                    termbaseInfo.SetNextPosition(termbaseInfo._startPosSearchNextOrig);
                    termbaseInfo.SetPrevPosition(termbaseInfo._startPosSearchPrevOrig);
                    var gotPrev = false;
                    foreach (var t in hits)
                    {
                        if ((t.Termbase == termbaseInfo.TermbaseContext.Termbase) && (t.Index == termbaseInfo.TermbaseContext.SourceIndex))
                        {
                            if (gotPrev == false)
                            {
                                termbaseInfo.SetPrevPosition(t);
                                gotPrev = true;
                            }
                            termbaseInfo.SetNextPosition(t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorting by Pos keeps the merged order equal to the termbase order, whichever thread
        /// finished first.
        /// </summary>
        private List<ITermRecognitionHit> GetAllOrderedResults(SearchThreadParam[] searchParams, List<ISearchInfo> searchInfo)
        {
            var hits = new List<ITermRecognitionHit>();
            // sort based on position
            var sortedarray = searchParams.OrderBy(sp => sp.Pos).ToArray();
            foreach (var param in sortedarray)
            {
                if (param.SearchInfo != null)
                    searchInfo.Add(param.SearchInfo);

                if (param.TermRecognitionHits != null)
                    hits.AddRange(param.TermRecognitionHits);
            }
            return hits;
        }

        /// <summary>
        /// Prefers a termbase name carried by the result itself and falls back to the searched
        /// termbase's own name.
        /// </summary>
        private static string GetTermbaseName(TermbaseSearchParams tbParams,
                                         SearchResult smr)
        {
            var res = smr as SearchResultWithTermbaseName;
            if (res != null)
                return res.TermbaseName;
            var result = smr as SearchMarkupResultWithTermbaseName;
            return result != null ? result.TermbaseName : tbParams.TermbaseContext.Termbase.Name;
        }

        /// <summary>
        /// Builds the hit array and a SearchInfo for one termbase. Both positions start at -1 (no
        /// hits); then the position opposite to the search direction is reset. So when nothing is
        /// found in a forward search, next stays -1 and ends forward paging, while previous stays
        /// usable. With results, previous points at the first hit and next at the last. Nothing
        /// found returns null with HitsFound false.
        /// </summary>
        private static ITermRecognitionHit[] GetTermRecognitionHits(TermbaseSearchParams tbParams, IList<SearchMarkupResult> searchMarkupResult, SearchDirection search, int searchSpace, out SearchInfo searchInfo)
        {
            searchInfo = new SearchInfo();
            searchInfo.SetSearchContext(tbParams);
            searchInfo.SetNoHitsFound();
            // The starting positions are saved so that GetParallelSearchPos can restore them after
            // trimming.
            searchInfo._startPosSearchNextOrig = tbParams.StartingPosNext;
            searchInfo._startPosSearchPrevOrig = tbParams.StartingPosPrev;

            if ((search == SearchDirection.Search) || (search == SearchDirection.SearchNext))
                searchInfo.ResetPrevPosition();
            else
            {
                searchInfo.ResetNextPosition();
            }

            var res = searchMarkupResult == null ? 0 : searchMarkupResult.Count;

            searchInfo.HitsFound = res != 0;
            searchInfo.SearchSpace = searchSpace;

            if (res == 0)
                return null;
            var index = 0;
            var array = new ITermRecognitionHit[res];

            foreach (var smr in searchMarkupResult)
            {
                ITerminologyProvider ixSearch = tbParams.TermbaseContext.Termbase;
                var hit = new TermRecognitionHit(smr.Id, smr.Text, smr.Score, tbParams.TermbaseContext.SourceIndex, tbParams.TermbaseContext.TargetIndex, ixSearch, tbParams.SearchExpresion, smr.Positions)
                              {
                                TermbaseName =  GetTermbaseName(tbParams, smr)
                              };
                // For LC provider we pass also the entry info 
                if (ixSearch != null && String.Equals(ixSearch.Name, LanguageCloudProviderName))
                {
                    hit.Entry = ixSearch.GetEntry(smr.Id);
                }

                array[index++] = hit;

            }

            searchInfo.SetPrevPosition(array[0]);

            searchInfo.SetNextPosition(array.Last());

            return array;
        }
        #endregion
        #region Abort and index matching

        /// <summary>
        /// Under the thread-list lock, aborts each worker that is running and logs any failure to
        /// do so. It then clears the list, so a new search can start.
        /// </summary>
        public void Abort()
        {
            lock (_searchThreadsObj)
            {
                _aborting = true;
                // stop search 
                foreach (var t in _searchingThreads)
                {
                    try
                    {
                        if (t.ThreadState == ThreadState.Running)
                        {
                            t.Abort();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.DebugFormat("Abort thread:\"{0}\" ends with exception:{1}", t.Name, ex);
                    }

                }
                _aborting = false;
                _searchingThreads.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Returns the language named label from the first termbase in list order that has one, or
        /// null. LINQ SingleOrDefault throws if a single termbase has two languages with that name.
        /// </summary>
        internal ILanguage IndexFromLabel(string label)
        {
            ILanguage result = null;
            foreach (var tcx in TermbaseContextList)
            {
                result = tcx.Termbase.GetLanguages().SingleOrDefault(ix => ix.Name == label);
                if (result != null)
                    break;
            }

            return result;
        }
    }
}
