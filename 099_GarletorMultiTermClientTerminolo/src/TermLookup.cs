/*
 * Runs a lookup by search expression over the configured termbases and turns each recognition hit
 * into a term hit, which may then be checked against the active filter of its termbase. LookupNext
 * and LookupPrevious only set SearchDirection and repeat the lookup with the stored
 * SearchExpression. The direction is therefore in place before Lookup calls the base Search.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
	public class TermLookup : MultitermSearch
	{

		
		/// <summary>
		/// When true, hits that fail a termbase filter are still returned; when false, they are
		/// dropped.
		/// </summary>
		public bool ShowFilteredTerms {get;set;}

		public TermLookup()
		{
			//TermLookup searches by search expression only, target index is not required
			TargetRequired = false;
			// Off by default, so hits that fail a filter are dropped unless a caller turns this
			// on.
			ShowFilteredTerms = false;
			SearchOnly = true;
		}

		public List<ITermHit> Lookup(string text)
		{

            List<ITermRecognitionHit> recognitionHits = Search(text);
            // Caches each termbase's active filter, so it is read once per lookup rather than once
            // per hit.
            Dictionary<ITerminologyProvider, IFilterDefinition> perTermbaseFilter = new Dictionary<ITerminologyProvider, IFilterDefinition>();
            


            List<ITermHit> termHits = new List<ITermHit>();
            foreach (ITermRecognitionHit recHit in recognitionHits)
            {

                // An empty TermbaseName on the hit falls back to the termbase's own Name.
                TermHit termHit = new TermHit
                                      {
                                          Id = recHit.Id, 
                                          Index = recHit.Index, 
                                          TargetIndex = recHit.TargetIndex, 
                                          Termbase = recHit.Termbase, 
                                          TermbaseName = string.IsNullOrEmpty(recHit.TermbaseName)?recHit.Termbase.Name:recHit.TermbaseName,
                                          Text = recHit.Text, 
                                          Score = recHit.Score
                                      };
                // With IgnoreFilters false, the hit is added without filtering; the filter step
                // below runs only when it is true.
                if (!IgnoreFilters)
                {
                    termHits.Add(termHit);
                    continue;
                }
                IFilterDefinition filter = null;
                // A termbase that is not a MultiTerm provider is never cached, so its filter stays
                // null and this lookup repeats for each of its hits.
                if (!perTermbaseFilter.TryGetValue(termHit.Termbase, out filter))
                {
                    IMultiTermTerminologyProvider mtTerminologyProvider = termHit.Termbase as IMultiTermTerminologyProvider;
                    if (mtTerminologyProvider != null)
                    {
                        filter = mtTerminologyProvider.ActiveFilter;
                        perTermbaseFilter[termHit.Termbase] = filter;
                    }
                    
                }
                
                // The hit is checked against the filter, which may be null, before MatchesFilter
                // decides whether it is kept.
                termHit.Filter(filter);
                if (ShowFilteredTerms || termHit.MatchesFilter)
                {

                    termHits.Add(termHit);
                }
            }
            return termHits;
		}



        /// <summary>
        /// Pages forward by setting SearchNext and reusing the last SearchExpression;
        /// LookupPrevious does the same with SearchPrevious.
        /// </summary>
        public List<ITermHit> LookupNext()
        {
            SearchDirection = SearchDirection.SearchNext;
            return Lookup(SearchExpression);
        }

        public List<ITermHit> LookupPrevious()
        {
            SearchDirection = SearchDirection.SearchPrevious;
            return Lookup(SearchExpression);
        }
       

	}
}
