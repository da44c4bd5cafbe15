using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

using Garletor.LanguagePlatform.TranslationMemoryTools;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
	/// <summary>
	/// Count data helper
	/// </summary>
	public class AnalysisCountDataHelper
	{
		/// <summary>
		/// Both shortcuts read through the category count data, so they are valid only after
		/// construction with a non-null instance.
		/// </summary>
		private IAnalysisBandsStatistics AnalysisBandsStatistics => SegmentCategoryCountData.AnalysisBandsStatistics;
		private InternalLeverageHelper InternalLeverageHelper => SegmentCategoryCountData.InternalLeverageHelper;

		private ISegmentCategoryCountData SegmentCategoryCountData { get; }
		
		/// <summary>
		/// Word counts for this file
		/// </summary>
		public WordCounts TaskFileWordCounts => AnalysisBandsStatistics.TaskFileWordCounts;

		/// <summary>
		/// List containing word counts for child files
		/// </summary>
		public IList<FileWordCounts> ChildFilesWordCounts => AnalysisBandsStatistics.ChildFilesWordCounts;

		/// <summary>
		/// Create an instance of an analysis count data helper
		/// </summary>
		/// <param name="analysisBands">Analysis bands collection from project configuration</param>
		/// <param name="analysisSettings">Analysis task settings</param>
		/// <param name="translationMemorySettings">Translation memory settings</param>
		/// <param name="languageDirection">Language direction</param>
		/// <param name="itemFactory">Item factory</param>
		/// <param name="dataStorage">Repetition data storage</param>
		/// <param name="fileIndex">Current file index</param>
		/// <param name="segmentData">Current segment data</param>
		/// <returns>Analysis count data helper</returns>
		internal static AnalysisCountDataHelper CreateInstance(IAnalysisBand[] analysisBands, AnalysisTaskSettings analysisSettings, TranslationMemorySettings translationMemorySettings,
			ILanguageDirection languageDirection, IDocumentItemFactory itemFactory, IAnalysisDataStorage dataStorage, int fileIndex, UnknownSegmentList segmentData)
		{
			
			// Order matters: the category builder needs the band statistics, and the leverage
			// helper needs the builder's recognizer to sort repeated segments.
			var analysisBandsStatistics = new AnalysisBandsStatistics(analysisBands);
			ISegmentCategoryTypeBuilder segmentTypeBuilder = new SegmentCategoryTypeBuilder(translationMemorySettings, analysisSettings, analysisBandsStatistics);
			var internalLeverageHelper = new InternalLeverageHelper(languageDirection, analysisSettings, itemFactory, dataStorage, fileIndex, segmentData)
			{
				SegmentCategoryRecognizer = segmentTypeBuilder.GetSegmentCategory
			};


			ISegmentCategoryCountData segmentCategoryCountData = new SegmentCategoryCountData(segmentTypeBuilder, internalLeverageHelper);


			return new AnalysisCountDataHelper(segmentCategoryCountData);
		}

		/// <summary>
		/// Create an analysis count data helper
		/// </summary>
		/// <param name="segmentCategoryCountData">Segment category count data</param>
		public AnalysisCountDataHelper(ISegmentCategoryCountData segmentCategoryCountData)
		{
			SegmentCategoryCountData = segmentCategoryCountData;
		}

		/// <summary>
		/// Process segment pair from paragraph unit
		/// </summary>
		/// <param name="paragraphUnit">Paragraph unit to be processed</param>
		/// <param name="segment">Segment pair inside current paragraph unit</param>
		/// <param name="results">Translation memory lookup results</param>
		/// <param name="onlyOneSegment">True if current segment pair is the only one inside the paragraph unit</param>
		/// <param name="reportLockedSegmentsSeparately">True if locked segments should be reported separately</param>
		/// <returns>Translation unit data for cross file repetitions, or null</returns>
		public TranslationUnitData ProcessSegmentFromParagraph(IParagraphUnit paragraphUnit, ISegmentPair segment, SearchResults results,
			bool onlyOneSegment, bool reportLockedSegmentsSeparately)
		{
			TranslationUnitData tud = null;
			// The category is found before counts are updated; tud stays null unless the category
			// step marks the segment as a cross file repetition.
			var countData = SegmentCategoryCountData.CreateCountData(paragraphUnit, onlyOneSegment, results);
			var analysisSegmentType = SegmentCategoryCountData.DetermineSegmentCategory(segment, countData, results, ref tud, reportLockedSegmentsSeparately);

			// Update count data and save data for export
			if (results != null)
			{
				// Without lookup results the category is still determined, but no counts are
				// updated for the segment.
				SegmentCategoryCountData.UpdateCountData(paragraphUnit, analysisSegmentType, results, onlyOneSegment);
			}
			return tud;
		}

		/// <summary>
		/// Initialize
		/// </summary>
		public void Initialize()
		{
			AnalysisBandsStatistics.Initialize();
		}

		/// <summary>
		/// Set file properties for analysis bands statistics
		/// </summary>
		public void SetFileProperties(ITranslatableFile document, IFileProperties fileInfo)
		{
			AnalysisBandsStatistics.SetFileProperties(document, fileInfo);
		}

		/// <summary>
		/// Complete
		/// </summary>
		public void FileComplete()
		{
			AnalysisBandsStatistics.FileComplete();
		}

		/// <summary>
		/// Returns the list of unknown segments
		/// </summary>
		public List<ISegment> GetUnknownSegments(int maxMatchValue)
		{
			return InternalLeverageHelper.GetUnknownSegments(maxMatchValue);
		}

		/// <summary>
		/// Returns the list of frequent segments
		/// </summary>
		public List<ISegment> GetFrequentSegments(int minimumNoOfOccurrences)
		{
			return InternalLeverageHelper.GetFrequentSegments(minimumNoOfOccurrences);
		}

		/// <summary>
		/// Clear analysis data
		/// </summary>
		public void Clear()
		{
			SegmentCategoryCountData.Clear();
		}
	}
}
