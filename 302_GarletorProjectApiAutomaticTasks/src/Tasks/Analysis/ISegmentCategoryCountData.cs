using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// The interface for segment counting
    /// </summary>
    public interface ISegmentCategoryCountData
    {
        /// <summary>
        /// The instance for the internal TM matches of the processed segments
        /// </summary>
        InternalLeverageHelper InternalLeverageHelper { get; }

        /// <summary>
        /// Get the analysis bands.
        /// </summary>
        IAnalysisBandsStatistics AnalysisBandsStatistics { get; }

        /// <summary>
        /// Count the number of the passed segment. 
        /// </summary>
        /// <param name="paragraphUnit">The unit containing the segment to be processed. Only one segment is passed
        /// to this method in the threading case otherwise the whole unit is passed.</param>
        /// <param name="segmentCategory">The category of the segment.</param>
        /// <param name="results">The search result of this segment from the source TM</param>
        /// <param name="onlyOneSegment">true if only one segment is processed otherwise false.</param>
        void UpdateCountData(IParagraphUnit paragraphUnit, ICountDataExtended segmentCategory, SearchResults results, bool onlyOneSegment);

        /// <summary>
        /// Determines the category of the segment pair including search result in TM.
        /// </summary>
        /// <param name="segment">The segment pair to process</param>
        /// <param name="countData">The counting data for the category of SegmentInTM</param>
        /// <param name="results">The search result of this segment from the source TM</param>
        /// <param name="tud"><see cref="TranslationUnitData"/> The instance contains some additional
        /// data of translation unit used during processing.
        /// </param>
        /// <returns>The reference of ICountData instance covered the counting for segment in TM category.</returns>
        ICountDataExtended DetermineSegmentInTMCategory(ISegmentPair segment, ICountDataExtended countData, SearchResults results, ref TranslationUnitData tud);            

        /// <summary>
        /// Determines the count category for the passed segment pair and its search result.  Used only by threaded tasks.
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="countData"></param>
        /// <param name="results"></param>
        /// <param name="bestResult"></param>
        /// <param name="tud"></param>
        /// <returns></returns>
        ICountDataExtended DetermineSegmentCategory(ISegmentPair segment, ICountDataExtended countData,
            SearchResults results,
            SearchResult bestResult,
            ref TranslationUnitData tud);

        /// <summary>
        /// Determines the count category for the passed segment pair and its search result.
        /// </summary>
        /// <param name="segment">The segment pair to be processed.</param>
        /// <param name="countData">The segment category to be used. This may not be the return value if
        /// the categorisation results in a different category being applied.</param>
        /// <param name="results">The search results for the segment pair</param>
        /// <param name="tud"><see cref="TranslationUnitData"/> The instance contains some additional
        /// data of translation unit used during processing.
        /// </param>
        /// <param name="reportLockedSegmentsSeparately">true a new instance of <see cref="ISegmentCategoryType"/> with 
        /// <see cref="SegmentCategoryType.LockedSegment"/> will be returned if this kind of segment is detected.</param>
        /// <returns></returns>
        ICountDataExtended DetermineSegmentCategory(ISegmentPair segment, ICountDataExtended countData,
            SearchResults results, ref TranslationUnitData tud, bool reportLockedSegmentsSeparately);

        /// <summary>
        /// To get the category of New Words
        /// </summary>
        /// <param name="segment">The segment pair to be processed.</param>
        /// <param name="countData">The segment category to be used. This may not be the return value if
        /// the categorisation results in a different category being applied.</param>
        /// <param name="results">The search results for the segment pair</param>
        /// <param name="tud"><see cref="TranslationUnitData"/> The instance contains some additional
        /// data of translation unit used during processing.
        /// </param>
        ICountDataExtended DetermineSegmentNotInTMCategory(
            ISegmentPair segment,
            ICountDataExtended countData,
            SearchResults results,
            ref TranslationUnitData tud);

        /// <summary>
        /// To create the instance for <see cref="ICountData"/> of the paragraphUnit
        /// </summary>
        /// <param name="paragraphUnit">The unit to be processed</param>
        /// <param name="onlyOneSegment">true if only one segment of the paragraphUnit will be processed in the case of threading</param>
        /// <param name="results">The search results of this segment in the source TM</param>
        /// <returns></returns>
        ICountDataExtended CreateCountData(IParagraphUnit paragraphUnit, bool onlyOneSegment, SearchResults results);

        /// <summary>
        /// To get the fuzzy band category by using the passed score.
        /// </summary>
        /// <param name="fuzzyData">The source data list of the fuzzy bands</param>
        /// <param name="score">The passed score must be of range of GetFuzzyBand one fuzzyData item. If it's totally out of range,
        /// we will return its the last one fuzzy data item.</param>
        /// <returns>The fuzzy data item</returns>
        ICountDataExtended GetFuzzyBand(IEnumerable<IFuzzyCountDataExtended> fuzzyData, int score);

        /// <summary>
        /// To clear all counting resources
        /// </summary>
        void Clear();
    }
}
