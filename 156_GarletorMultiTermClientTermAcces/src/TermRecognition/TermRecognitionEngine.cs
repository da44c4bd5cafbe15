using System;
using Garletor.MultiTerm.Client.TermAccess.Lookup;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.TermRecognition.Interop;
using Garletor.MultiTerm.TMO.Interop;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Core.Common;

namespace Garletor.MultiTerm.Client.TermAccess.TermRecognition
{
	/// <summary>
	/// Use this class to perform term recognition in a piece of text using termbases in the current 
	/// connector.
	/// </summary>
	public class TermRecognitionEngine
	{
		#region Private Fields

		// Performs the term recognition using the TermReoognitionEngine class in the Term Recognition API.
		private readonly Tre tre;

		// Use this connection to the termbase(s) to perform the term recognition.
		private ITermbaseConnector connector;

		// Use this to perform the term lookups.
		private MultiSearch multiSearch;

		// The search type to be used while performing the term lookups. This is mapped from SearchOrder in the TermRecognitionEngine class.
		private MtSearchType searchType;

		#endregion

		#region Contructors

		/// <summary>
		/// Construct a TermRecognitionEngine object.
		/// </summary>
		public TermRecognitionEngine()
		{
			// These defaults match the values stated on the matching properties below; change both
			// together.
			this.tre = new TreClass
						{
							Settings = 
							{
								InsertionPenalty = 0.7,
								InsertionCountFactor = 0.9,
								InsertionSizeFactor = 0.9,
								LengthPenalty = 0.3,
								PunctuationPenalty = 0.3,
								SplitPenalty = 0.8,
								SwapPenalty = 0.8,
								MinMatch = 50,
								SearchDepth = 50,
								SearchSplitTerms = 0
							}
					};

			// Linguistic is the starting search order until SearchOrder is set.
			this.searchType = MtSearchType.mtsLinguistic;
		}

		/// <summary>
		/// Construct a TermRecognitionEngine object.
		/// </summary>
		/// <param name="connector">The connection to the termbase(s) to use for term recognition.</param>
		public TermRecognitionEngine(ITermbaseConnector connector) : this()
		{
			Connector = connector;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The connection to the termbase(s) to use for term recognition. Setting the connection re-initialises
		/// the multi search object used for performing the term lookups.
		/// </summary>
		public ITermbaseConnector Connector 
		{ 
			get 
			{ 
				return connector; 
			} 
			set
			{
				this.connector = value;

				var termLookup = new TermLookup {Connector = this.Connector};

				// Source language is taken from the first termbase only; with no termbases the
				// lookup keeps its default source.
				if (this.Connector.Termbases.Count > 0)
				{
					termLookup.Source = this.Connector.Termbases[0].Source.Language;
				}
				termLookup.InitialiseMultiSearch();

				this.multiSearch = termLookup.MultiSearch;
				// Fuzzy search is on here and is switched back on before every FindTerms search,
				// because the two-letter pass turns it off.
				this.multiSearch.FuzzySearch = true;
				this.multiSearch.TargetRequired = false;
				this.multiSearch.SearchType = this.searchType;
				this.multiSearch.Direction = MtSearchDirection.mtsdForward;
			} 
		}

		/// <summary>
		/// <para>The penalty value subtracted from the match value for each word, punctuation character 
		/// or whitespace inserted in a term.</para>
		/// <para>The default value is 0.7.</para>
		/// </summary>
		public double InsertionPenalty
		{
			get { return this.tre.Settings.InsertionPenalty; }
			set { this.tre.Settings.InsertionPenalty = value; }
		}

		/// <summary>
		/// <para>A factor on how to reward terms with insertions (larger value gives greater reward).</para>
		/// <para>The default value is 0.9.</para>
		/// </summary>
		public double InsertionCountFactor
		{
			get { return this.tre.Settings.InsertionCountFactor; }
			set { this.tre.Settings.InsertionCountFactor = value; }
		}

		/// <summary>
		/// <para>Inserted phrases are rewarded by formula following formula to balance against InsertionPenalty:
		/// reward = InsertionSizeFactor ^ number_of_insertions_in_term</para>
		/// <para>The default value is 0.9.</para>
		/// </summary>
		public double InsertionSizeFactor
		{
			get { return this.tre.Settings.InsertionSizeFactor; }
			set { this.tre.Settings.InsertionSizeFactor = value; }
		}

		/// <summary>
		/// <para>The penalty value subtracted from the match value for each extra word of a |matching term 
		/// compared to the matched text.</para>
		/// <para>The default value is 0.3.</para>
		/// </summary>
		public double LengthPenalty
		{
			get { return this.tre.Settings.LengthPenalty; }
			set { this.tre.Settings.LengthPenalty = value; }
		}

		/// <summary>
		/// <para>The penalty value subtracted from the match value for each punctuation character between 
		/// words in a term.</para>
		/// <para>The default value is 0.3.</para>
		/// </summary>
		public double PunctuationPenalty
		{
			get { return this.tre.Settings.PunctuationPenalty; }
			set { this.tre.Settings.PunctuationPenalty = value; }
		}

		/// <summary>
		/// <para>The penalty value subtracted from the match value when the case of one or more words in 
		/// a term is different from the corresponding words in the matched text.</para>
		/// <para>The default value is 0.8.</para>
		/// </summary>
		public double SplitPenalty
		{
			get { return this.tre.Settings.SplitPenalty; }
			set { this.tre.Settings.SplitPenalty = value; }
		}

		/// <summary>
		/// <para>The penalty value subtracted from the match value when one or more words in a term are in a 
		/// different order than the corresponding words in the matched text.</para>
		/// <para>The default value is 0.8.</para>
		/// </summary>
		public double SwapPenalty
		{
			get { return this.tre.Settings.SwapPenalty; }
			set { this.tre.Settings.SwapPenalty = value; }
		}

		/// <summary>
		/// <para>The minimum match value (%) used.</para>
		/// <para>The default value is 50.</para>
		/// </summary>
		public int MinMatch
		{
			get { return this.tre.Settings.MinMatch; }
			set { this.tre.Settings.MinMatch = value; }
		}

		/// <summary>
		/// <para>The number of terms considered when searching for the best set of match strings.</para>
		/// <para>The default value is 50.</para>
		/// </summary>
		public int SearchDepth
		{
			get { return this.tre.Settings.SearchDepth; }
			set { this.tre.Settings.SearchDepth = value; }
		}

		/// <summary>
		/// <para>Specifies if multi term matches will be considered when searching for the best set of match 
		/// strings by considering, also, parts of the multi term matches.</para>
		/// <para>The default value is 0.</para>
		/// </summary>
		public short SearchSplitTerms
		{
			get { return this.tre.Settings.SearchSplitTerms; }
			set { this.tre.Settings.SearchSplitTerms = value; }
		}

		/// <summary>
		/// <para>A boolean flag that indicates whether term recognition should also be performed on two letter words. Two letter 
		/// words are typically omitted in term recognition as they tend to cause a lot of noise. Therefore, this is disabled by 
		/// default.</para>
		/// <para>If enabled, it is recommended to also increment <code>MinMatch</code> accordingly.</para>
		/// </summary>
		public bool EnableTwoLetterTermRecognition { get; set; }

		/// <summary>
		/// The order to be used when searching in the TermEntries.
		/// </summary>
		public tSearchOrder SearchOrder
		{
			get
			{
				// Any unmapped search type reads back as Linguistic.
				switch (this.searchType)
				{
				case MtSearchType.mtsLinguistic:
					return tSearchOrder.Linguistic;
				case MtSearchType.mtsExact:
					return tSearchOrder.Exact;
				case MtSearchType.mtsFull:
					return tSearchOrder.Full;
				default:
					return tSearchOrder.Linguistic;
				}
			}
			set
			{
				// Values other than these three leave the search type unchanged.
				switch (value)
				{
				case tSearchOrder.Linguistic:
					this.searchType = MtSearchType.mtsLinguistic;
					break;
				case tSearchOrder.Exact:
					this.searchType = MtSearchType.mtsExact;
					break;
				case tSearchOrder.Full:
					this.searchType = MtSearchType.mtsFull;
					break;
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Finds the terms in the supplied text using the current settings and the current termbases.
		/// </summary>
		/// <param name="text">The text you want to search for terms in.</param>
		/// <param name="maxHits">The maximum number of terms to find.</param>
		/// <param name="includeHomonyms">If true will include all terms found for each homonym source term rather than 
		/// just one (the default). For great performance set this to false.</param>
		/// <param name="allowOverlappingTerms">If true, the term recognition will detect terms that overlap. 
		/// This is false by default.</param>
		/// <returns>A list of term recognition hits that match the text.</returns>
		public List<TermRecognitionHit> FindTerms(string text, short maxHits, bool includeHomonyms = true, bool allowOverlappingTerms = false)
		{
			// Returns early because the code below indexes Termbases[0].
			if (Connector.Termbases.Count == 0)
			{
				return new List<TermRecognitionHit>();
			}

			// set the search pattern
			if (Connector.Termbases[0].Source.Locale.StartsWith("ru", StringComparison.OrdinalIgnoreCase) && 
				CultureUtilities.NeedsNormalisation(text))
			{
				this.multiSearch.SearchExpression = CultureUtilities.NormaliseRussian(text);
			}
			else
			{
				this.multiSearch.SearchExpression = text;
			}

			// set the maxHits to be retrieved
			this.multiSearch.MaximumHits = maxHits;

			// search type is configurable
			this.multiSearch.SearchType = this.searchType;

			// always do fuzzy as well
			this.multiSearch.FuzzySearch = true;

			// do the search
			HitTerms hitTerms = this.multiSearch.Execute();			

			List<IHitTerm> hitTermList = hitTerms.Cast<IHitTerm>().ToList();

			// possibly perform extra recognition on two letter words if this isn't already the case
			if (this.EnableTwoLetterTermRecognition)
			{
				// do an exact search on two-letter words only
				this.multiSearch.FuzzySearch = false;					

				// Words are lower-cased and deduplicated so each distinct two-letter word is
				// searched once; "Of" and "of" give one search.
				List<string> distinctTwoLetterWordMatches = System.Text.RegularExpressions.Regex.Matches(text, @"\b\w\w\b")
					.Cast<System.Text.RegularExpressions.Match>().Select(match => match.Value.ToLower()).Distinct().ToList();

				// Each search reuses the shared multiSearch, so after this loop its expression is
				// the last two-letter word, not the full text.
				foreach (string twoLetterWord in distinctTwoLetterWordMatches)
				{
					this.multiSearch.SearchExpression = twoLetterWord;

					HitTerms twoLetterHitTerms = this.multiSearch.Execute();

					// hits should be two letters max
					List<IHitTerm> twoLetterHitTermList = twoLetterHitTerms.Cast<IHitTerm>().Where((hitTerm) => hitTerm.Text.Length < 3).ToList();

					hitTermList.AddRange(twoLetterHitTermList);
				}
			}
				
			// convert the hit terms to tre matches
			TreMatches treMatches = new TreMatchesClass();
			// Sized by hit count and passed by reference to every Add call, so TreMatches can fill
			// the shared array.
			string[] matchStrings = new string[hitTermList.Count];
			// Keys ignore case, so hits differing only by case are grouped as homonyms of one
			// match string.
			Dictionary<string, List<TreMatch>> homonyms = new Dictionary<string, List<TreMatch>>(StringComparer.OrdinalIgnoreCase);
			foreach (IHitTerm hitTerm in hitTermList)
			{
				short sortKey = (short)hitTerm.SearchScore;
				// A zero score would rank the hit lowest, so it is treated as a full 100 match;
				// scores are also truncated to short.
				if (sortKey == 0)
				{
					sortKey = 100;
				}

				object matchStringsReference = matchStrings;
				var match = treMatches.Add(
					sortKey, 
					Convert.ToInt32(hitTerm.ParentEntryID),
					null,
					text, 
					hitTerm.Termbase, 
					hitTerm.Index, 
					hitTerm.Text, 
					ref matchStringsReference);

				if (includeHomonyms)
				{
					if (!homonyms.ContainsKey(match.Match))
					{
						homonyms.Add(match.Match, new List<TreMatch>());
					}
					homonyms[match.Match].Add(match);
				}
			}

			// recognize terms
			this.tre.Locale = this.Connector.Termbases[0].Source.Locale.GetCultureInfoFromIsoCode().LCID;
			TreMatches recognizedTermMatches = this.tre.FindTermsEx(text, treMatches, allowOverlappingTerms);

			// turn them into TermRecognitionHit
			List<TermRecognitionHit> termRecognitionMatches = new List<TermRecognitionHit>();
			foreach (TreMatch treMatch in recognizedTermMatches)
			{
				if (includeHomonyms)
				{
					// Every match the engine returns was added to homonyms above, so this lookup
					// finds its key; each homonym keeps its own entry and termbase but takes score
					// and positions from the recognised match.
					foreach (TreMatch homonym in homonyms[treMatch.Match])
					{
						termRecognitionMatches.Add(
							new TermRecognitionHit(homonym.TermReference.ToString(), homonym.Match, treMatch.MatchValue,
													treMatch.LanguageIndex, homonym.Termbase, treMatch.Form, treMatch.TrePositions));
					}
				}
				else
				{
					// Without homonyms only the single match the engine picked is returned per
					// recognised string.
					termRecognitionMatches.Add(new TermRecognitionHit(treMatch));
				}
			}
			return termRecognitionMatches;
		}
		#endregion
	}
}
