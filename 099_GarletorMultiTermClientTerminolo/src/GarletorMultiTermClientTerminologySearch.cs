/*
 * Declares the contracts for terminology search. ISearchInfo is a read-only view of one termbase
 * search: its context, whether hits were found, an error message and code, a search space, and
 * separate start term, entry ID and position for the next and previous directions.
 * ITermbaseRecognitionEngine holds settable termbase, mode, order, direction, penalty and
 * threshold settings alongside FindTerms, which takes a text and returns ITermRecognitionHit
 * objects. Each hit also exposes ITermHit and IFilterable members.
 */
using Garletor.Terminology.TerminologyProvider.Core;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
    internal interface ISearchInfo
    {
        TermbaseContext TermbaseContext { get; }
        /// <summary>
        /// Next and previous directions each keep their own start position, alongside the matching
        /// Term and EntryId properties below.
        /// </summary>
        SearchPosStruct StartPosSearchNext { get; }
        SearchPosStruct StartPosSearchPrev { get; }

        bool HitsFound { get; }
        string ErrorMessage { get; }
        int ErrorCode { get; }

        int SearchSpace { get; }

        string StartPosSearchNextTerm { get; }
        string StartPosSearchPrevTerm { get; }
        int StartPosSearchNextEntryId { get; }
        int StartPosSearchPrevEntryId { get; }
    }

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

    public interface ITermRecognitionHit : ITermHit, IFilterable
    {
        /// <summary>
        /// A list, so one hit can carry more than one Start and Length span.
        /// </summary>
        List<ITermRecognitionHitPosition> Positions { get; }
    }

    public interface ITermRecognitionHitPosition
    {
        int Start { get; }
        int Length { get; }
    }

    public interface ITermbaseRecognitionEngine
    {
        IList<TermbaseContext> TermbaseContextList { get; set; }

        SearchMode SearchMode { get; set; }
        SearchOrder SearchOrder { get; set; }
        SearchDirection SearchDirection { get; set; }

        string Source { get; set; }
        string Target { get; set; }

        bool TargetRequired { get; set; }
        bool MatchIndexes { get; set; }
        bool IgnoreFilters { get; set; }

        double InsertionPenalty { get; set; }
        double InsertionCountFactor { get; set; }
        double InsertionSizeFactor { get; set; }
        double LengthPenalty { get; set; }
        double PunctuationPenalty { get; set; }
        double SplitPenalty { get; set; }
        double SwapPenalty { get; set; }

        int MinMatch { get; set; }
        int SearchDepth { get; set; }
        int RepetitionThreshold { get; set; }

        short SearchSplitTerms { get; set; }
        bool EnableTwoLetterTermRecognition { get; set; }

        bool RequiresScoreFiltering { get; set; }

        /// <summary>
        /// Callers that omit the last two arguments get includeHomonyms true and
        /// allowOverlappingTerms false; termbaseMaxHits is a short.
        /// </summary>
        List<ITermRecognitionHit> FindTerms(string text, short termbaseMaxHits, bool includeHomonyms = true, bool allowOverlappingTerms = false);
    }
}
