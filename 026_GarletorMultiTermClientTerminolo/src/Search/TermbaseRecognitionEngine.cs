/*
 * Finds termbase terms in a text segment. It picks searchable termbases and a source index, runs
 * the inherited search, optionally adds two-letter hits, keeps hits that already have positions,
 * and passes the rest through a scoring object that assigns scores and positions. When homonyms
 * are included, matches that share the same text (ignoring case) are expanded into one hit per
 * entry. Segments containing an apostrophe are scored on a separate STA thread bounded by
 * MaxScoringTime, and fall back to unscored hits on timeout or failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using log4net;

using Garletor.MultiTerm.Core.Utilities;
using Garletor.Terminology.TerminologyProvider.Core;

using Garletor.MultiTerm.TermRecognition.Interop;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{

	public class TermbaseRecognitionEngine : MultitermSearch, ITermbaseRecognitionEngine
	{
	    /// <summary>
	    /// Static, so all instances share it; it bounds only the threaded scoring path, while the
	    /// inline path has no time limit.
	    /// </summary>
	    public static TimeSpan MaxScoringTime = TimeSpan.FromSeconds(15);

		/// <summary>
		/// Set only by the inline scoring path; the threaded path uses its own local scoring
		/// object.
		/// </summary>
		private Tre _tre;

		/// <summary>
		/// These defaults are copied into each new scoring object by CreateScoringObject.
		/// </summary>
		public TermbaseRecognitionEngine()
		{
			InsertionPenalty = 0.7;
			InsertionCountFactor = 0.9;
			InsertionSizeFactor = 0.9;
			LengthPenalty = 0.3;
			PunctuationPenalty = 0.3;
			SplitPenalty = 0.8;
			SwapPenalty = 0.8;
			MinMatch = 50;
			SearchDepth = 50;
			SearchSplitTerms = 0;
			RepetitionThreshold = 4;
		}

        /// <summary>
        /// When false, segments without an apostrophe skip scoring, so settings such as MinMatch
        /// are not applied to their converted matches; apostrophe segments are scored regardless.
        /// </summary>
        public bool RequiresScoreFiltering { get; set; } = true;

		public double InsertionPenalty { get; set; }

		public double InsertionCountFactor { get; set; }

		public double InsertionSizeFactor { get; set; }

		public double LengthPenalty { get; set; }

		public double PunctuationPenalty { get; set; }

		public double SplitPenalty { get; set; }

		public double SwapPenalty { get; set; }

		public int MinMatch { get; set; }

		public override int SearchDepth { get; set; }

		public int RepetitionThreshold { get; set; }

		public short SearchSplitTerms { get; set; }

		public bool EnableTwoLetterTermRecognition { get; set; }

		/// <summary>
		/// Returns an empty list when there are no termbase contexts or no source index can be
		/// found.
		/// </summary>
		public List<ITermRecognitionHit> FindTerms(string text, short termbaseMaxHits, bool includeHomonyms = true, bool allowOverlappingTerms = false)
		{
			Log.DebugFormat("Starting a new term find for \"{0}\"", text);
			SearchExpression = text;
			var termRecognitionHits = new List<ITermRecognitionHit>();

			if (TermbaseContextList.Count == 0)
			{
				return termRecognitionHits;
			}

			var searchableTermbases = FindSearchableTermbases();

			SetSourceIndex();

			if (SourceIndex == null)
			{
				return termRecognitionHits;
			}

			if (TargetRequired)
			{
				// With no Target label, the source index is also used as the target.
				TargetIndex = !string.IsNullOrEmpty(Target) ? IndexFromLabel(Target) : SourceIndex;
			}

			// Only the search receives the normalised text; conversion, scoring and position
			// lookup all use the original text.
			var normalisedText = NormaliseRussian(text);

			var searchParams = CreateTermbaseSearchParams(termbaseMaxHits, searchableTermbases, normalisedText);
			var searchHits = Search(searchParams);

			if (EnableTwoLetterTermRecognition)
			{
				PerformTwoLetterSearch(text, searchParams, searchHits);
			}

			// Hits the search already located are added as they are; ConvertToTreMatches passes
			// only unlocated hits on to scoring.
			termRecognitionHits.AddRange(searchHits.Where(t => HasMarkupInfo(t)));

			if (!text.Contains('\''))
			{
				Dictionary<string, List<TreMatch>> homonymDictionary;
				var treMatches = ConvertToTreMatches(text, includeHomonyms, searchHits, out homonymDictionary);

				if (RequiresScoreFiltering)
				{
					_tre = CreateScoringObject();
					var scoredMatches = _tre.FindTermsEx(text, treMatches, allowOverlappingTerms);
					termRecognitionHits.AddRange(CreateRecognitionHits(text, includeHomonyms, homonymDictionary, scoredMatches));
				}
				else
				{
					termRecognitionHits.AddRange(CreateRecognitionHits(text, includeHomonyms, homonymDictionary, treMatches));
				}

				return termRecognitionHits;
			}

			// The lambda captures this variable; it stays an empty list unless the thread replaces
			// it, and becomes null on an exception, which selects the fallback below.
			List<ITermRecognitionHit> scoredTermHits = new List<ITermRecognitionHit>();

			var scoreThread = new Thread(() => {
				try
				{
					Dictionary<string, List<TreMatch>> homonymDictionary;
					var treMatches = ConvertToTreMatches(text, includeHomonyms, searchHits, out homonymDictionary);

					var tre = CreateScoringObject();
					// Overrides the locale that CreateScoringObject set from the full locale name
					// with one built from the region-neutral name.
					tre.Locale = this.SourceIndex.Locale.RegionNeutralName.GetCultureInfoFromIsoCode().LCID;
					var scoredMatches = tre.FindTermsEx(text, treMatches, allowOverlappingTerms);

					scoredTermHits = CreateRecognitionHits(text, includeHomonyms, homonymDictionary, scoredMatches);
				}
				catch (Exception e)
				{
					Log.DebugFormat("Segment scorring exception: {0}", e);
					scoredTermHits = null;
				}
			});
			
			// The apartment state has to be set before Start; the scoring object is created and
			// used only on this thread.
			scoreThread.SetApartmentState(ApartmentState.STA);
			scoreThread.Start();

			bool finished = false;
			try
			{
				// Join returns false on timeout; an exception while waiting also leaves finished
				// false, which leads to the fallback.
				finished = scoreThread.Join(MaxScoringTime);
			}
			catch (Exception e)
			{
				Log.DebugFormat("Wait for segment scorring exception: {0}", e);
				Log.DebugFormat("Segment text: {0}", text);
			}

			if (finished && scoredTermHits != null)
			{
				termRecognitionHits.AddRange(scoredTermHits);
			}
			else
			{
				Log.DebugFormat("Scoring for segment '{0}' was not finished in the propper tim, or failed", text);
				try
				{
					// Any exception from Abort is swallowed so the fallback still runs.
					scoreThread.Abort();
				}
				catch
				{
					//we don't care anymore
				}

				List<ITermRecognitionHit> noScoreHits = new List<ITermRecognitionHit>();
				// Keeps unlocated hits that score at least MinMatch or whose text occurs,
				// case-sensitively, in the segment; with MinMatch 50, a hit "Cat" with score 40 in
				// "the cat" is dropped, while "cat" is kept.
				noScoreHits.AddRange(searchHits.Where(t => !HasMarkupInfo(t) && ((t.Score >= MinMatch) || text.Contains(t.Text))));
				foreach (var noScoreHit in noScoreHits)
				{
					// Rebuilt with the segment as input text, so the hit locates its first
					// occurrence; the termbase name is carried over.
					var hit = new TermRecognitionHit(noScoreHit.Id, noScoreHit.Text, noScoreHit.Score, noScoreHit.Index, noScoreHit.TargetIndex, noScoreHit.Termbase, text)
					          {
					              TermbaseName = noScoreHit.TermbaseName
					          };
					termRecognitionHits.Add(hit);
				}
			}

			return termRecognitionHits;
		}

		/// <summary>
		/// Temporarily switches SearchMode to Normal, then restores it. Every token of exactly two
		/// word characters is lowercased and searched at its offset. Distinct works on (text,
		/// offset) pairs, so "an ox an" runs three searches: ("an",0), ("ox",3) and ("an",6). Each
		/// search overwrites SearchExpresion in the shared parameter list.
		/// </summary>
		private void PerformTwoLetterSearch(string text, List<TermbaseSearchParams> searchParams, List<ITermRecognitionHit> termRecognitionHits)
		{
			var mode = SearchMode;
			SearchMode = SearchMode.Normal;

			var contractions = from Match match in Regex.Matches(text, @"\b\w\w\b")
							   select new Tuple<string, int>(match.Value.ToLower(), match.Index);

			foreach (var contraction in contractions.Distinct())
			{
				foreach (var searchParam in searchParams)
				{
					searchParam.SearchExpresion = contraction.Item1;
				}

				// Only hits shorter than three characters are kept. Search runs once here, and the
				// lazy filter over its list is enumerated twice, so the positions added below
				// persist on the same objects.
				var twoLetterHits = Search(searchParams).Where(t => t.Text.Length < 3);
				foreach (var twoLetterHit in twoLetterHits)
				{
					// The offset comes from the token in the original text and the length from the
					// hit's own text.
					twoLetterHit.Positions.Add(new TermRecognitionHitPosition(new MarkupPosition { Length = twoLetterHit.Text.Length, Start = contraction.Item2 }));
				}

				termRecognitionHits.AddRange(twoLetterHits);
			}

			SearchMode = mode;
		}

		/// <summary>
		/// Creates one parameter set per termbase; index matching is delegated only when enabled,
		/// searching forward, and a source or target label is set; otherwise termbases without a
		/// source index are dropped.
		/// </summary>
		private List<TermbaseSearchParams> CreateTermbaseSearchParams(short termbaseMaxHits, List<TermbaseContext> searchableTermbases, string searchExpresion)
		{
			var searchParamsList = new List<TermbaseSearchParams>();
			foreach (var termbaseContext in searchableTermbases)
			{
				var searchParams = new TermbaseSearchParams(termbaseContext)
					{
						SearchExpresion = searchExpresion,
						MaxHits = termbaseMaxHits
				};
				searchParamsList.Add(searchParams);
			}

			if (MatchIndexes && SearchDirection == SearchDirection.Search && (!string.IsNullOrEmpty(Source) || !string.IsNullOrEmpty(Target)))
			{
				IndexMatching.MatchIndexes(SourceIndex, TargetIndex, TargetRequired, ref searchParamsList);
			}
			else
			{
				searchParamsList = searchParamsList.Where(ts => ts.TermbaseContext.SourceIndex != null).ToList();
			}
			return searchParamsList;
		}

		/// <summary>
		/// When no termbase is search-enabled, the first context is used, so the search always has
		/// at least one termbase; FindTerms has already checked the list is non-empty.
		/// </summary>
		private List<TermbaseContext> FindSearchableTermbases()
		{
			var searchableTermbases = TermbaseContextList.Where(t => t.Termbase.SearchEnabled).ToList();
			
			if (searchableTermbases.Count == 0)
			{
				searchableTermbases.Add(TermbaseContextList[0]);
			}
			return searchableTermbases;
		}

		/// <summary>
		/// An explicit Source label takes precedence; otherwise the first context that has a source
		/// index supplies it; null makes FindTerms return empty.
		/// </summary>
		private void SetSourceIndex()
		{
			if(!string.IsNullOrEmpty(Source))
			{
				SourceIndex = IndexFromLabel(Source);
			}
			else
			{
				SourceIndex = TermbaseContextList.Any(tcx => tcx.SourceIndex != null) 
					              ? TermbaseContextList.First(tcx => tcx.SourceIndex != null).SourceIndex 
					              : null;
			}
		}

		/// <summary>
		/// Applies only when the source locale's region-neutral name starts with "ru", ignoring
		/// case, and NeedsNormalisation reports true.
		/// </summary>
		private string NormaliseRussian(string text)
		{
			string normalisedString = text;
			if(SourceIndex.Locale.RegionNeutralName.StartsWith("ru", StringComparison.OrdinalIgnoreCase) && text.NeedsNormalisation())
			{
				normalisedString = text.NormaliseRussian();
			}
			return normalisedString;
		}

		/// <summary>
		/// Only unlocated hits become matches. Each is grouped by matched text, ignoring case, so
		/// "Bank" from one termbase and "bank" from another share one homonym list.
		/// </summary>
		private static TreMatches ConvertToTreMatches(string text, bool includeHomonyms, List<ITermRecognitionHit> termRecognitionHits, out Dictionary<string, List<TreMatch>> homonymDictionary)
		{
			var matches = new TreMatchesClass();
			object usedFeatures = new string[termRecognitionHits.Count];
			homonymDictionary = new Dictionary<string, List<TreMatch>>(StringComparer.OrdinalIgnoreCase);

			foreach (var hit in termRecognitionHits)
			{
				if (!HasMarkupInfo(hit))
				{
					var score = (short)hit.Score;
					// A score of zero is treated as a full 100.
					if (score == 0) score = 100;

					var match = matches.Add(score, hit.Id, null, text, hit.Termbase.Id, hit.Index.Name, hit.Text, ref usedFeatures);

                    if (includeHomonyms)
                    {
                        if (!homonymDictionary.ContainsKey(match.Match))
                        {
                            homonymDictionary.Add(match.Match, new List<TreMatch>());
                        }

                        homonymDictionary[match.Match].Add(match);
                    }
				}
			}

			return matches;
		}

        private static bool HasMarkupInfo(ITermRecognitionHit termRecognitionHit)
        {
            return termRecognitionHit.Positions != null && termRecognitionHit.Positions.Count > 0;
        }

        /// <summary>
        /// With homonyms, each scored match yields one hit per grouped homonym, using that
        /// homonym's entry id and termbase but the scored match's value, form and positions. Each
        /// termbase id must belong to exactly one context, or Single throws.
        /// </summary>
        private List<ITermRecognitionHit> CreateRecognitionHits(string text, bool includeHomonyms, Dictionary<string, List<TreMatch>> homonymDictionary, TreMatches treMatches)
        {
            var result = new List<ITermRecognitionHit>();

            foreach (TreMatch treMatch in treMatches)
            {
                // When includeHomonyms is false, the check short-circuits before the dictionary is
                // indexed.
                var hasHomonyms = includeHomonyms && homonymDictionary[treMatch.Match] != null && homonymDictionary[treMatch.Match].Any();
                if (hasHomonyms)
                {
                    foreach (var homonym in homonymDictionary[treMatch.Match])
                    {
                        var termbaseContext = TermbaseContextList.Single(t => t.Termbase.Id == homonym.Termbase);
                        result.Add(new TermRecognitionHit(homonym.TermReference, homonym.Match, (int)treMatch.MatchValue, termbaseContext.SourceIndex, termbaseContext.TargetIndex, termbaseContext.Termbase, treMatch.Form, treMatch.TrePositions)
                            {
                                TermbaseName = termbaseContext.Termbase.Name
                            });
                    }
                }
                else
                {
                    var termbaseContext = TermbaseContextList.Single(t => t.Termbase.Id == treMatch.Termbase);
                    result.Add(new TermRecognitionHit(treMatch, termbaseContext.SourceIndex, termbaseContext.TargetIndex, termbaseContext.Termbase)
                        {
                            TermbaseName = termbaseContext.Termbase.Name
                        });
                }
            }
            Log.DebugFormat("End term find for \"{0}\"", text);
            return result;
        }


		/// <summary>
		/// Returns a new scoring object on each call, copying every engine setting and setting the
		/// locale from the full source locale name.
		/// </summary>
		private TreClass CreateScoringObject()
		{
			return new TreClass
			{
				Settings =
				{
					InsertionPenalty = InsertionPenalty,
					InsertionCountFactor = InsertionCountFactor,
					InsertionSizeFactor = InsertionSizeFactor,
					LengthPenalty = LengthPenalty,
					PunctuationPenalty = PunctuationPenalty,
					SplitPenalty = SplitPenalty,
					SwapPenalty = SwapPenalty,
					MinMatch = MinMatch,
					SearchDepth = SearchDepth,
					SearchSplitTerms = SearchSplitTerms,
					RepetitionThreshold = RepetitionThreshold
				},
				Locale = SourceIndex.Locale.Name.GetCultureInfoFromIsoCode().LCID
			};
		}
	}
}
