/*
 * Declares the contracts for segment analysis. One interface builds and updates count data for
 * paragraph units and segment pairs from translation memory search results. The other maps
 * internal match results and scores to segment category types and fuzzy bands. Two delegates and
 * an enum of category kinds complete the set.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    /// <summary>
    /// This interface should be implemented by all classes which compute analysis data for a segment.
    /// </summary>
    public interface ISegmentCategoryCountData
    {
        InternalLeverageHelper InternalLeverageHelper { get; }
        IAnalysisBandsStatistics AnalysisBandsStatistics { get; }

        /// <summary>
        /// Returns nothing, so its effect is whatever it changes on the passed count data or in the
        /// implementer's own state.
        /// </summary>
        void UpdateCountData(IParagraphUnit paragraphUnit, ICountDataExtendedWithLearnings segmentCategory, SearchResults results, bool onlyOneSegment);
        /// <summary>
        /// The translation unit data is passed by ref, so an implementation can assign a different
        /// instance and the caller will see it.
        /// </summary>
        ICountDataExtendedWithLearnings DetermineSegmentInTMCategory(ISegmentPair segment, ICountDataExtendedWithLearnings countData,
                                                                        SearchResults results, ref TranslationUnitData tud);

        /// <summary>
        /// This overload receives a best result already picked from the results, rather than
        /// choosing one itself.
        /// </summary>
        ICountDataExtendedWithLearnings DetermineSegmentCategory(ISegmentPair segment, ICountDataExtendedWithLearnings countData,
                                                                    SearchResults results, SearchResult bestResult, ref TranslationUnitData tud);

        /// <summary>
        /// This overload takes no best result but adds a flag for reporting locked segments
        /// separately.
        /// </summary>
        ICountDataExtendedWithLearnings DetermineSegmentCategory(ISegmentPair segment, ICountDataExtendedWithLearnings countData,
                                                                    SearchResults results, ref TranslationUnitData tud, bool reportLockedSegmentsSeparately);

        ICountDataExtendedWithLearnings DetermineSegmentNotInTMCategory(ISegmentPair segment, ICountDataExtendedWithLearnings countData,
                                                                        SearchResults results, ref TranslationUnitData tud);
        ICountDataExtendedWithLearnings CreateCountData(IParagraphUnit paragraphUnit, bool onlyOneSegment, SearchResults results);

        /// <summary>
        /// Picks one band from the supplied fuzzy data for the given score.
        /// </summary>
        ICountDataExtendedWithLearnings GetFuzzyBand(IEnumerable<IFuzzyCountDataExtendedWithLearnings> fuzzyData, int score);


        void Clear();
    }

    /// <summary>
    /// Builder interface for recognizing the segment category type i.e. translation unit type.
    /// </summary>
    public interface ISegmentCategoryTypeBuilder
    {
        Garletor.ProjectApi.Settings.TranslationMemorySettings TranslationMemorySettings { get; }
        Garletor.ProjectApi.Settings.AnalysisTaskSettings AnalysisSettings { get; }
        IAnalysisBandsStatistics AnalysisBandsStatistics { get; }

        /// <summary>
        /// When the caller omits scoringResult, -1 is passed.
        /// </summary>
        SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1);
        SegmentCategoryType DetermineSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1);
        SegmentCategoryType GetFuzzyBandSegmentCategory(int scoringResult);
        SegmentCategoryType GetInternalFuzzyBandSegmentCategory(int scoringResult);
        int GetFuzzyBandIndex(int score);
    }

    /// <summary>
    /// Its signature matches GetSegmentCategory and DetermineSegmentCategory on the builder, so
    /// either method can be assigned to this delegate.
    /// </summary>
    public delegate SegmentCategoryType SegmentCategoryRecognizerDelegate(InternalMatchResult internalMatchResult, int scoringResult);
    public delegate void UpdateCrossFileRepetitionsDelegate(TranslationUnitData tud);

    public enum SegmentCategoryTypeEnum
    {
        /// <summary>
        /// None is the first member and so has value 0, the default for an unset field of this enum
        /// type.
        /// </summary>
        None,
        New,
        InternalRepetition,
        CrossFileRepetition,
        CrossFileRepetitionUpdate,
        InternalFuzzy,
        Fuzzy,
        NewBaseline,
        NewLearnings
    }
}
