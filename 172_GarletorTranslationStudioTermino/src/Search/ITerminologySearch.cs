/*
 * Declares a terminology search that is set up through properties for termbase contexts, mode,
 * order, source and target text, and limits. Term recognition returns hits that carry positions,
 * and a plain term search returns basic hits.
 */
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.Terminology.Search
{
	public interface ITerminologySearch
	{
		IList<TermbaseContext> TermbaseContextList { get; set; }
		SearchMode SearchMode { get; set; }
		SearchOrder SearchOrder { get; set; }
		string Source { get; set; }
		string Target { get; set; }
		bool TargetRequired { get; set; }
		bool MatchIndexes { get; set; }
		bool IgnoreFilters { get; set; }
		int MinMatch { get; set; }
		int SearchDepth { get; set; }
		int RepetitionThreshold { get; set; }
		short SearchSplitTerms { get; set; }
		bool EnableTwoLetterTermRecognition { get; set; }
		bool RequiresScoreFiltering { get; set; }

		/// <summary>
		/// If the last two arguments are left out, homonyms are included and overlapping terms are
		/// not.
		/// </summary>
		List<TermRecognitionHit> RecognizeTerms(string text, short termbaseMaxHits, bool includeHomonyms = true, bool allowOverlappingTerms = false);

		List<TermHit> SearchTerm(string text);
	}

	/// <summary>
	/// Three ways to order a search, picked through the SearchOrder property.
	/// </summary>
	public enum SearchOrder
	{
		Hierarchical,
		Sequential,
		Parallel
	}
}
