/*
 * Builds the objects that categorise and count segments for one file and puts them behind a narrow
 * interface. CreateInstance makes a band statistics object and a category builder given that
 * object. It then makes an internal leverage helper whose category recognizer is the builder's
 * GetSegmentCategory. Finally it combines the builder and the leverage helper into one
 * ISegmentCategoryCountData. Every other member forwards to that object, or to the statistics and
 * leverage helper it exposes.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public class AnalysisCountDataHelper
    {
        private IAnalysisBandsStatistics AnalysisBandsStatistics => SegmentCategoryCountData.AnalysisBandsStatistics;

        private InternalLeverageHelper InternalLeverageHelper => SegmentCategoryCountData.InternalLeverageHelper;

        private ISegmentCategoryCountData SegmentCategoryCountData { get; set; }

        public WordCounts TaskFileWordCounts => AnalysisBandsStatistics.TaskFileWordCounts;

        public IList<FileWordCounts> ChildFilesWordCounts => AnalysisBandsStatistics.ChildFilesWordCounts;

        internal static AnalysisCountDataHelper CreateInstance(IAnalysisBand[] analysisBands, Settings.AnalysisTaskSettings analysisSettings, Settings.TranslationMemorySettings translationMemorySettings, 
            ILanguageDirection languageDirection, IDocumentItemFactory itemFactory, IAnalysisDataStorage dataStorage,
            int fileIndex, UnknownSegmentList segmentData)
        {
            var analysisBandsStatistics = new AnalysisBandsStatistics(analysisBands);
            ISegmentCategoryTypeBuilder segmentCategoryTypeBuilder = new SegmentCategoryTypeBuilder(translationMemorySettings, analysisSettings, analysisBandsStatistics);

            // The leverage helper receives the storage and shared segment list passed in from the
            // collector, plus this file's index.
            var internalLeverageHelper = new InternalLeverageHelper(languageDirection, analysisSettings, itemFactory, dataStorage, fileIndex, segmentData)
            {
                SegmentCategoryRecognizer = segmentCategoryTypeBuilder.GetSegmentCategory
            };

            var segmentCountData = new SegmentCategoryCountData(segmentCategoryTypeBuilder, internalLeverageHelper);

            var analysisCountDataHelper = new AnalysisCountDataHelper(segmentCountData);

            return analysisCountDataHelper;
        }


        public AnalysisCountDataHelper(ISegmentCategoryCountData segmentCategoryCountData)
        {
            SegmentCategoryCountData = segmentCategoryCountData;
        }
        
        /// <summary>
        /// Handles each segment in three steps: build count data for the paragraph, decide the
        /// segment's category, then add the counts to that category. DetermineSegmentCategory may
        /// set tud by reference. If it does not, tud stays null and the caller skips the cross-file
        /// update.
        /// </summary>
        public TranslationUnitData ProcessSegmentFromParagraph(IParagraphUnit paragraphUnit, ISegmentPair segment, SearchResults results, bool onlyOneSegment, bool reportLockedSegmentsSeparately)
        {
            TranslationUnitData tud = null;

            var countData = SegmentCategoryCountData.CreateCountData(paragraphUnit, onlyOneSegment, results);

            var countDataExtended = SegmentCategoryCountData.DetermineSegmentCategory(segment, countData, results, ref tud, reportLockedSegmentsSeparately);

            // With no search results the category is still determined, but no counts are added.
            if (results != null)
            {
                SegmentCategoryCountData.UpdateCountData(paragraphUnit, countDataExtended, results, onlyOneSegment);
            }

            return tud;
        }

        public void Initialize()
        {
            AnalysisBandsStatistics.Initialize();
        }

        /// <summary>
        /// Must be called for each file before FileComplete, since the statistics object keeps the
        /// file properties it receives here.
        /// </summary>
        public void SetFileProperties(ITranslatableFile document, FileTypeSupport.Framework.BilingualApi.IFileProperties fileInfo)
        {
            AnalysisBandsStatistics.SetFileProperties(document, fileInfo);
        }

        public void FileComplete()
        {
            AnalysisBandsStatistics.FileComplete();
        }

        /// <summary>
        /// Both segment queries are answered by the internal leverage helper, using the threshold
        /// the caller passes.
        /// </summary>
        public List<FileTypeSupport.Framework.BilingualApi.ISegment> GetUnknownSegments(int maxMatchValue)
        {
            return InternalLeverageHelper.GetUnknownSegments(maxMatchValue);
        }

        public List<FileTypeSupport.Framework.BilingualApi.ISegment> GetFrequentSegments(int minimumNoOfOccurrences)
        {
            return InternalLeverageHelper.GetFrequentSegments(minimumNoOfOccurrences);
        }

        /// <summary>
        /// Called when the owning content processor is disposed.
        /// </summary>
        public void Clear()
        {
            SegmentCategoryCountData.Clear();
        }
    }
}
