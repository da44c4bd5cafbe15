/*
 * Recognises termbase terms in a segment. It picks the searchable termbases, resolves the source
 * and target indexes, and searches each termbase. Hits without markup positions then go to a Tre
 * scoring object, and the scored matches are mapped back into recognition hits. Hits that already
 * carry positions, including optional two-letter word hits, skip scoring. Segments with an
 * apostrophe are scored on a separate STA thread bounded by MaxScoringTime; on timeout or failure,
 * unscored hits are kept if they reach MinMatch or appear literally in the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.Terminology.TerminologyProvider.Core;
using Drarovex = Garletor.MultiTerm.TermRecognition.Interop;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
	
	public class TermbaseRecognitionEngine : MultitermSearch, ITermbaseRecognitionEngine
	{
		/// <summary>
		/// Shared by all instances, this limit applies only to the threaded scoring path; the other
		/// path has no time limit.
		/// </summary>
		public static TimeSpan MaxScoringTime = TimeSpan.FromSeconds(15);

		/// <summary>
		/// Holds the scorer from the last non-threaded scoring run; the threaded path uses a local
		/// one instead.
		/// </summary>
		private Drarovex.Tre _tre;

        /// <summary>
        /// These defaults reach the scorer only through CreateScoringObject, so any change must be
        /// made before FindTerms runs.
        /// </summary>
        public TermbaseRecognitionEngine()
		{
		    //just some defaults to have them set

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
        /// When false, the non-threaded path skips Tre scoring and converts the raw matches; the
        /// threaded path scores either way.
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

	    /// <summary>
	    /// Enables an extra search for each two-letter word of the segment, and those hits get
	    /// explicit positions.
	    /// </summary>
	    public bool EnableTwoLetterTermRecognition { get; set; }



	    public List<ITermRecognitionHit> FindTerms(string text, short termbaseMaxHits, bool includeHomonyms = true,
            bool allowOverlappingTerms = false)
	    {
	        Log.DebugFormat("Starting a new term find for \"{0}\"",text);
	        // Stored in the inherited state, so other members that read SearchExpression see the
	        // current segment.
	        SearchExpression = text;
			List<ITermRecognitionHit> trhList = new List<ITermRecognitionHit>();

			//If there are no termbases to search then return an empty list
				if (TermbaseContextList.Count == 0)
					return trhList;

				// The list is non-empty here, and FindSearchableTermbases falls back to the first
				// context, so at least one termbase is searched.
				List<TermbaseContext> searchableTermbases = FindSearchableTermbases();

				SetSourceIndex();

			// Without a source index nothing can be matched, so an empty list is returned rather
			// than an error.
			if (SourceIndex == null)
				return trhList;

			
			if (TargetRequired)
			{
				// Without a Target label, the source index also serves as the target.
				TargetIndex = !string.IsNullOrEmpty(Target) ? IndexFromLabel(Target) : SourceIndex;

			
			}

			// The normalised text is used only for searching; scoring and positions below use the
			// original text.
			var normalisedText = NormaliseRussian(text);
			//Create a list of TermbaseSearchParams so that we have all of the parameters required to do the
			//search in each termbase
				List<TermbaseSearchParams> searchParams = CreateTermbaseSearchParams(termbaseMaxHits, searchableTermbases, normalisedText);

			var termRecognitionHits = Search(searchParams);

	        if (EnableTwoLetterTermRecognition)
	        {
                // Two-letter hits are appended to termRecognitionHits with positions, so the next
                // line passes them straight into the result.
                PerformTwoLetterSearch(text, searchParams, termRecognitionHits);
	        }
	        //collect the hits which have markup info
	        trhList.AddRange(termRecognitionHits.Where(t => HasMarkupInfo(t)));

			// Segments without an apostrophe are scored on the calling thread with no time limit;
			// those with one go through the bounded thread below.
			if (!text.Contains('\''))
			{


				Dictionary<string, List<Drarovex.TreMatch>> homonymDictionary;
					Drarovex.TreMatches treMatches = ConvertToTreMatches(text, includeHomonyms, termRecognitionHits, out homonymDictionary);
				if (RequiresScoreFiltering)
				{
					_tre = CreateScoringObject();
					Drarovex.TreMatches scoredTreMatches = _tre.FindTermsEx(text, treMatches, allowOverlappingTerms);
					trhList.AddRange(CreateRecognitionHits(text, includeHomonyms, homonymDictionary, scoredTreMatches));

				}
				else
				{
					trhList.AddRange(CreateRecognitionHits(text, includeHomonyms, homonymDictionary, treMatches));
				}
				return trhList;

			}
			List<ITermRecognitionHit> threadHits = new List<ITermRecognitionHit>();
		    // threadHits is assigned inside the thread, and null signals failure, as distinct from
		    // an empty result.
		    Thread scoringThread = new Thread(() =>
                {
		        try
		        {
		            Dictionary<string, List<Drarovex.TreMatch>> homonymDictionary;
		            Drarovex.TreMatches treMatches = ConvertToTreMatches(text, includeHomonyms, termRecognitionHits, out homonymDictionary);
		            var tre = CreateScoringObject();
		            // Replaces the locale that CreateScoringObject derived from the locale name
		            // with the source locale's LCID.
		            tre.Locale = SourceIndex.Locale.LCID;
		            Drarovex.TreMatches scoredTreMatches = tre.FindTermsEx(text, treMatches, allowOverlappingTerms);
		            threadHits = CreateRecognitionHits(text, includeHomonyms, homonymDictionary, scoredTreMatches);
		        }
		        catch (Exception ex)
		        {
		            Log.DebugFormat("Segment scorring exception: {0}", ex);
		            threadHits = null;
		        }
		    });

            // The scorer runs on a single-threaded apartment thread, whose apartment state must be
            // set before Start.
            scoringThread.SetApartmentState(ApartmentState.STA);
            scoringThread.Start();
            bool threadFinishedOnTime = false;
            try
            {
                // Join returns false if the thread is still running after MaxScoringTime, and an
                // exception while waiting also leaves this false.
                threadFinishedOnTime = scoringThread.Join(MaxScoringTime);
            }
            catch (Exception ex)
            {
                Log.DebugFormat("Wait for segment scorring exception: {0}", ex);
                Log.DebugFormat("Segment text: {0}", text);

            }

            if (threadFinishedOnTime && threadHits != null)
            {
                trhList.AddRange(threadHits);
                return trhList;
            }
            Log.DebugFormat("Scoring for segment '{0}' was not finished in the propper tim, or failed",text);
            try
            {
                // Any exception from Abort is swallowed, so the fallback below always runs.
                scoringThread.Abort();
            }
            catch
            {
                //do nothing
            }
            List<ITermRecognitionHit> hitsAdded = new List<ITermRecognitionHit>();
            // Keeps unscored hits that reach MinMatch or occur verbatim (ordinal, case-sensitive)
            // in the text. With MinMatch 50, a hit "bank" scored 40 is kept for "the bank", but
            // "Bank" is not. Hits with markup were already added above.
            hitsAdded.AddRange(termRecognitionHits.Where(t=>!HasMarkupInfo(t)&&(t.Score>=MinMatch||text.Contains(t.Text))));
            foreach (ITermRecognitionHit hit in hitsAdded)
            {
                // Each kept hit is rebuilt with the segment text and keeps its termbase name.
                TermRecognitionHit termHit = new TermRecognitionHit(hit.Id, hit.Text, hit.Score, hit.Index,
                    hit.TargetIndex, hit.Termbase, text){TermbaseName = hit.TermbaseName};
                trhList.Add(termHit);
            }
            return trhList;
		}

        /// <summary>
        /// Searches each distinct lowercase two-letter word in Normal mode, keeps hits shorter than
        /// three characters and positions them at that word, then restores the previous SearchMode.
        /// </summary>
        private void PerformTwoLetterSearch(string text, List<TermbaseSearchParams> searchParamList, List<ITermRecognitionHit> termRecognitionHits)
		{
			SearchMode currentMode = SearchMode;

				SearchMode = SearchMode.Normal;

			    // \b\w\w\b matches whole words of exactly two word characters. Distinct compares
			    // word and index together, so "To go to" gives ("to",0), ("go",3) and ("to",6).
			    var twoLetterWords = from Match match in Regex.Matches(text, @"\b\w\w\b")
			                         select new Tuple<string, int>(match.Value.ToLower(), match.Index);


			    foreach (var twoLetterWord in twoLetterWords.Distinct())
				{
                    
					//Overwrite the search expression to be the 2 letter word
					foreach (TermbaseSearchParams searchParams in searchParamList)
						searchParams.SearchExpresion = twoLetterWord.Item1;
					
					//Search returns the terminology which matches this expression. 
					IEnumerable<ITermRecognitionHit> hits =
						Search(searchParamList).Where(t => t.Text.Length < 3);

					// Start is the word's index in the original text, and Length is the hit's own
					// text length.
					foreach (ITermRecognitionHit hit in hits)
					    hit.Positions.Add(
					        new TermRecognitionHitPosition(
					            new MarkupPosition {Length = hit.Text.Length, Start = twoLetterWord.Item2}));

				    //append these to the termRecognitionHits to be included in the processing that follows.
				    termRecognitionHits.AddRange(hits);
				}

				SearchMode = currentMode;

		}

		/// <summary>
		/// Creates an array of TermbaseSearchParams from a list of TermbaseContexts
		/// </summary>
		/// <param name="searchableTermbases"></param>
		/// <param name="searchExpresion"></param>
		/// <returns></returns>
		private List<TermbaseSearchParams> CreateTermbaseSearchParams(short termbaseMaxHits, IEnumerable<TermbaseContext> searchableTermbases, string searchExpresion)
		{
			// Builds one params object per termbase with the shared expression and MaxHits, then
			// narrows the list below.
			List<TermbaseSearchParams> tsParams = new List<TermbaseSearchParams>();
			//IRE can use the index's passed in separately from the termbase context
			foreach (TermbaseContext tbContext in searchableTermbases)
			{
				TermbaseSearchParams tsp =
					new TermbaseSearchParams(tbContext)
					{
						SearchExpresion = searchExpresion,
						MaxHits = termbaseMaxHits
					};
				tsParams.Add(tsp);

			}

			// Index matching runs only when the direction is unspecified and a Source or Target
			// label is set; it may replace the list through ref.
			if (MatchIndexes && SearchDirection == SearchDirection.Unspecified
				&& (!string.IsNullOrEmpty(Source) || !string.IsNullOrEmpty(Target)))
			{
				IndexMatching.MatchIndexes(SourceIndex, TargetIndex, TargetRequired, ref tsParams);
			}
			else
			{
				// Otherwise, contexts without a source index are dropped.
				tsParams = tsParams.Where(ts => ts.TermbaseContext.SourceIndex != null).ToList();
			}

			return tsParams;
		}

		/// <summary>
		/// Searchable termbases are those with searchenabled set
		/// </summary>
		/// <returns></returns>
		private List<TermbaseContext> FindSearchableTermbases()
		{
            List<TermbaseContext> searchableTermbases = TermbaseContextList.Where(t=>t.Termbase.SearchEnabled).ToList();

				//if none flagged as searchable then use the first one
				if (searchableTermbases.Count == 0)
					searchableTermbases.Add(TermbaseContextList[0]);

				return searchableTermbases;
		}
		
		/// <summary>
		/// Sets the source index from the list of TermbaseContexts, or the one given in the search context
		/// </summary>
		private void SetSourceIndex()
		{
			//If source locale has been specified then use it
			if (!string.IsNullOrEmpty(Source))			
				SourceIndex = IndexFromLabel(Source);			
			else
            {
                //Otherwise look up the source locale from the TermbaseContextList passed in.
                SourceIndex = TermbaseContextList.Any(tcx => tcx.SourceIndex != null)
                    ? TermbaseContextList.First(tcx => tcx.SourceIndex != null).SourceIndex
                    : null;
            }

		}


        /// <summary>
        /// If Russian check for Old or New Spelling
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string NormaliseRussian(string text)
        {
            string normalisedText = text;
            // SourceIndex is non-null here because FindTerms checks it first. Text changes only
            // when the two-letter name starts with "ru" and NeedsNormalisation holds.
            if (SourceIndex.Locale.TwoLetterISOLanguageName.StartsWith("ru", StringComparison.OrdinalIgnoreCase) &&CultureUtilities.NeedsNormalisation(text))
            {
                normalisedText = CultureUtilities.NormaliseRussian(text);
            }
            return normalisedText;
        }

        private static Drarovex.TreMatches ConvertToTreMatches(string text, bool includeHomonyms, List<ITermRecognitionHit> termRecognitionHits,
			out Dictionary<string, List<Drarovex.TreMatch>> homonymDictionary)
		{
			
			// Returns the match collection for the scorer and, through the out parameter, groups
			// its matches by matched text.
			Drarovex.TreMatches treMatches = new Drarovex.TreMatchesClass();
			string[] matchPositions = new string[termRecognitionHits.Count];
			homonymDictionary = new Dictionary<string, List<Drarovex.TreMatch>>(StringComparer.OrdinalIgnoreCase);

			foreach (ITermRecognitionHit termRecognitionHit in termRecognitionHits)
			{
				//Only process those terms which do not have markup information in them
                if (!HasMarkupInfo(termRecognitionHit))
				{
					// A score of 0 becomes 100, so a hit scored 0 enters the scorer as a full
					// match, while 75 stays 75.
					short score = (short)termRecognitionHit.Score;
					if (score == 0) score = 100;

					// The same positions array, sized to the hit count, is passed to every Add
					// call.
					object positions = matchPositions;
					Drarovex.TreMatch termRecognitionMatch = treMatches.Add(score, termRecognitionHit.Id, null, text, termRecognitionHit.Termbase.Id, termRecognitionHit.Index.Name, termRecognitionHit.Text, ref positions);
					if (includeHomonyms)
					{
						// Keys compare case-insensitively, so matches on "Bank" and "bank" share
						// one homonym list.
						if (!homonymDictionary.ContainsKey(termRecognitionMatch.Match))
						{
							homonymDictionary.Add(termRecognitionMatch.Match, new List<Drarovex.TreMatch>());
						}
						homonymDictionary[termRecognitionMatch.Match].Add(termRecognitionMatch);
					}
				}
			}
			return treMatches;
		}

        private static bool HasMarkupInfo(ITermRecognitionHit termRecognitionHit)
        {
            return termRecognitionHit.Positions != null && termRecognitionHit.Positions.Count > 0;
        }

        private List<ITermRecognitionHit> CreateRecognitionHits(string text, bool includeHomonyms, Dictionary<string, List<Drarovex.TreMatch>> homonymDictionary, Drarovex.TreMatches treMatches)
		{

			List<ITermRecognitionHit> termRecognitionHits = new List<ITermRecognitionHit>();
			// collect the results
			foreach (Drarovex.TreMatch treMatch in treMatches)
			{
				// Without includeHomonyms, the dictionary is empty, and the short-circuit skips
				// the lookup.
				bool hasHomonyms = includeHomonyms && homonymDictionary[treMatch.Match] != null && homonymDictionary[treMatch.Match].Any();

				if (hasHomonyms)
				{
					// Each homonym becomes its own hit with its own term reference and termbase,
					// but takes the scored match's value, form and positions.
					foreach (var homonym in homonymDictionary[treMatch.Match])
					{
					    // Single requires exactly one context per termbase Id; none or several
					    // throw.
					    TermbaseContext tcx =
					        TermbaseContextList.Single(t => t.Termbase.Id == homonym.Termbase);
                        termRecognitionHits.Add(
                            new TermRecognitionHit(homonym.TermReference, homonym.Match, (int)treMatch.MatchValue,
		                        tcx.SourceIndex, tcx.TargetIndex, tcx.Termbase, treMatch.Form, treMatch.TrePositions)
                            {TermbaseName = tcx.Termbase.Name});
					}
				}
				else
				{
                    TermbaseContext tcx =
                        TermbaseContextList.Single(t => t.Termbase.Id == treMatch.Termbase);
					termRecognitionHits.Add(
                        new TermRecognitionHit(treMatch, tcx.SourceIndex, tcx.TargetIndex, tcx.Termbase){TermbaseName = tcx.Termbase.Name});
				}
			}
			Log.DebugFormat("End term find for \"{0}\"", text);
			return termRecognitionHits;
		}

	    private Drarovex.TreClass CreateScoringObject()
		{
			// Copies the engine's penalty, threshold and depth settings into a new scorer, with
			// the locale taken from the source locale name.
			Drarovex.TreClass tre = new Drarovex.TreClass();

			tre.Settings.InsertionPenalty = InsertionPenalty;
			tre.Settings.InsertionCountFactor = InsertionCountFactor;
			tre.Settings.InsertionSizeFactor = InsertionSizeFactor;
			tre.Settings.LengthPenalty = LengthPenalty;
			tre.Settings.PunctuationPenalty = PunctuationPenalty;
			tre.Settings.SplitPenalty = SplitPenalty;
			tre.Settings.SwapPenalty = SwapPenalty;
			tre.Settings.MinMatch = MinMatch;
			tre.Settings.SearchDepth = SearchDepth;
			tre.Settings.SearchSplitTerms = SearchSplitTerms;
			tre.Settings.RepetitionThreshold = RepetitionThreshold;
			tre.Locale = CultureUtilities.GetCultureInfoFromIsoCode(SourceIndex.Locale.Name).LCID;
			return tre;
		}
	}
}
