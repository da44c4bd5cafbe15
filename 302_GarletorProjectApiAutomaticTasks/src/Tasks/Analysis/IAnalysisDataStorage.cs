using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Defines a common storage area for use by the analysis providers.  
    /// Contains a source TM loaded with the contents of the file(s) being analysed (in memory),  
    /// and the search/lookup APIs for the TM.  One of these must be present in the analysis task runner context,
    /// and cloned for parallelised analysis runs.
    /// </summary>
    public interface IAnalysisDataStorage
    {
        /// <summary>
        /// The score and internal match travel with the unit so its category can be recorded as it
        /// is added.
        /// </summary>
        ImportResult AddTranslationUnit(TranslationUnit tu, int fileIndex, ICountData countData,
            InternalMatchResult internalMatchResult, int scoringResult);

        void Clear();

        /// <summary>
        /// Search the source TM for a segment match.  Called from the GroupShare task and any other
        /// task getting matches; internal TM matches for baseline, project TM and other linguist-initiated
        /// operations are handled by plugins and not by this methodology/framework.
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        SearchResults SearchSegment(Segment segment);

        /// <summary>
        /// Unlike SearchSegment, this takes the file index, so results can depend on which file is
        /// being analysed.
        /// </summary>
        SearchResults FuzzySearchSegment(Segment segment, int fileIndex);

        void ResetRepetitionData();

        TranslationUnitData GetTranslationUnitData(TranslationUnit tu);

        void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData);

        /// <summary>
        /// Takes the same arguments as AddTranslationUnit, so a caller can check a unit before
        /// adding it.
        /// </summary>
        bool CheckIfCrossFileRepetitionUpdate(TranslationUnit tu, int fileIndex, ICountData countData,
            InternalMatchResult internalMatchResult, int scoringResult);

        /// <summary>
        /// Must match SegmentCategoryRecognizerDelegate: an internal match plus a score, returning
        /// a SegmentCategoryType.
        /// </summary>
        SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }
    }
}
