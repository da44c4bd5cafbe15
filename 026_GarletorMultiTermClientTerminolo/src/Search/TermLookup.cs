/*
 * Runs a search through the base class and turns each recognition hit into a TermHit. Each hit may
 * be checked against its termbase's active filter. LookupNext and LookupPrevious repeat the stored
 * search expression in one direction, then return the base to a plain search.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    /// <summary>
    /// Provides means for looking up terms.
    /// </summary>
    public class TermLookup : MultitermSearch
    {
        #region properties
        /// <summary>
        /// When true, hits that fail the filter are still returned, with MatchesFilter false.
        /// </summary>
        public bool ShowFilteredTerms { get; set; }
        #endregion //properties

        #region constructors
        public TermLookup()
        {
            TargetRequired = false;
            ShowFilteredTerms = false;
            SearchOnly = true;
        }
        #endregion

        #region public methods
        public List<ITermHit> Lookup(string text)
        {
            var hits = Search(text);
            var termHitsList = new List<ITermHit>();

            var dict = new Dictionary<ITerminologyProvider, IFilterDefinition>();
            foreach (ITermRecognitionHit hit in hits)
            {
                // TermbaseName falls back to the provider's Name when the hit carries none or an
                // empty one.
                var termHit = new TermHit
                {
                    Id = hit.Id,
                    Index = hit.Index,
                    TargetIndex = hit.TargetIndex,
                    Termbase = hit.Termbase,
                    TermbaseName = string.IsNullOrEmpty(hit.TermbaseName) ? hit.Termbase.Name : hit.TermbaseName,
                    Text = hit.Text,
                    Score = hit.Score
                };

                // When IgnoreFilters is false each hit is added as is, keeping the MatchesFilter
                // value of true from the TermHit constructor; the filter is applied only in the
                // other branch.
                if (!IgnoreFilters)
                {
                    termHitsList.Add(termHit);
                }
                else
                {
                    IFilterDefinition filter;
                    // The active filter is read once per provider in each call and reused. A
                    // provider that is not an IMultiTermTerminologyProvider is not cached and
                    // leaves filter null, which Filter treats as matching everything.
                    if (!dict.TryGetValue(termHit.Termbase, out filter))
                    {
                        if (termHit.Termbase is IMultiTermTerminologyProvider mtProvider)
                        {
                            filter = mtProvider.ActiveFilter;
                            dict[termHit.Termbase] = filter;
                        }
                    }

                    termHit.Filter(filter);

                    if (ShowFilteredTerms || termHit.MatchesFilter)
                    {
                        termHitsList.Add(termHit);
                    }
                }
            }
            return termHitsList;
        }

        public List<ITermHit> LookupNext()
        {
            // Setting the direction before searching again makes the search continue from the
            // stored position; it is set back afterwards, so the next Lookup is a new search.
            SearchDirection = SearchDirection.SearchNext;
            var hits = Lookup(SearchExpression);
            SearchDirection = SearchDirection.Search;
            return hits;
        }

        public List<ITermHit> LookupPrevious()
        {
            // Mirrors LookupNext, but continues backwards from the stored position.
            SearchDirection = SearchDirection.SearchPrevious;
            var hits = Lookup(SearchExpression);
            SearchDirection = SearchDirection.Search;
            return hits;
        }
        #endregion public methods
    }
}
