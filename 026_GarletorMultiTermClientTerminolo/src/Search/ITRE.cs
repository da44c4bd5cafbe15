/*
 * Declares the contract for a termbase recognition engine: a group of settable search and scoring
 * options (penalties, factors, thresholds, language codes, modes) and a single FindTerms method
 * that returns recognition hits for a text. Two enums for search direction and search order sit
 * alongside it.
 */
using Garletor.Terminology.TerminologyProvider.Core;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    public interface ITermbaseRecognitionEngine
    {
        IList<TermbaseContext> TermbaseContextList { get; set; }
        bool EnableTwoLetterTermRecognition { get; set; }
        double InsertionCountFactor { get; set; }
        double InsertionPenalty { get; set; }
        double InsertionSizeFactor { get; set; }
        double LengthPenalty { get; set; }
        int MinMatch { get; set; }
        bool MatchIndexes { get; set; }
        bool IgnoreFilters { get; set; }
        double PunctuationPenalty { get; set; }
        int RepetitionThreshold { get; set; }
        bool RequiresScoreFiltering { get; set; }
        int SearchDepth { get; set; }
        SearchMode SearchMode { get; set; }
        SearchOrder SearchOrder { get; set; }
        SearchDirection SearchDirection { get; set; }
        short SearchSplitTerms { get; set; }
        string Source { get; set; }
        double SplitPenalty { get; set; }
        double SwapPenalty { get; set; }
        string Target { get; set; }
        bool TargetRequired { get; set; }

        /// <summary>
        /// Homonyms are included and overlapping terms left out unless the caller passes other
        /// values. termbaseMaxHits is a short, so it cannot exceed 32767.
        /// </summary>
        List<ITermRecognitionHit> FindTerms(string text, short termbaseMaxHits, bool includeHomonyms = true,
            bool allowOverlappingTerms = false);
    }


    /// <summary>
    /// Declares a SearchDirection separate from the SearchMode type used above.
    /// </summary>
    public enum SearchDirection
    {
        Search,
        SearchNext,
        SearchPrevious
    }

    public enum SearchOrder
    {
        Hierarchical,
        Sequential,
        Parallel
    }
}
