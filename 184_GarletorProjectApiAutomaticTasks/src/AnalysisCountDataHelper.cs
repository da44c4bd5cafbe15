/*
 * Wires analysis band statistics, segment categorisation and internal leverage together, then
 * forwards calls to them. CreateInstance builds the statistics, a SegmentCategoryTypeBuilder over
 * them, and an InternalLeverageHelper that categorises through that builder. It then wraps the
 * builder and the helper in a SegmentCategoryCountData. File lifecycle calls go to the statistics
 * object. Per-segment processing and Clear go to the count data object. Unknown and frequent
 * segment queries go to the leverage helper.
 */
using System.Collections.Generic;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.AutomaticTasks.Analysis;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;

using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
	public class AnalysisCountDataHelper
	{
		/// <summary>
		/// These two hold no state of their own and are read through SegmentCategoryCountData on
		/// every access.
		/// </summary>
		private IAnalysisBandsStatistics AnalysisBandsStatistics { get { return this.SegmentCategoryCountData.AnalysisBandsStatistics; } }
		private InternalLeverageHelper InternalLeverageHelper { get { return this.SegmentCategoryCountData.InternalLeverageHelper; } }
		private ISegmentCategoryCountData SegmentCategoryCountData { get; set; }

		/// <summary>
		/// Task and per-file totals come straight from the statistics object, so they change as
		/// files complete.
		/// </summary>
		public WordCounts TaskFileWordCounts { get { return this.AnalysisBandsStatistics.TaskFileWordCounts; } }
		public IList<FileWordCounts> ChildFilesWordCounts { get { return this.AnalysisBandsStatistics.ChildFilesWordCounts; } }

		internal static AnalysisCountDataHelper CreateInstance(IAnalysisBand[] analysisBands, AnalysisTaskSettings analysisSettings, TranslationMemorySettings translationMemorySettings, ILanguageDirection languageDirection, Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory itemFactory, IAnalysisDataStorage dataStorage, int fileIndex, UnknownSegmentList segmentData)
		{
			IAnalysisBandsStatistics analysisBandsStatistics = new AnalysisBandsStatistics(analysisBands);
			ISegmentCategoryTypeBuilder segmentCategory = new SegmentCategoryTypeBuilder(translationMemorySettings, analysisSettings, analysisBandsStatistics);
			InternalLeverageHelper helper = new InternalLeverageHelper(languageDirection, analysisSettings, itemFactory, dataStorage, fileIndex, segmentData);
			// The leverage helper categorises segments with the same builder that was constructed
			// over the band statistics.
			helper.SegmentCategoryRecognizer = new SegmentCategoryRecognizerDelegate(segmentCategory.GetSegmentCategory);
            ISegmentCategoryCountData segmentCategoryCountData = new SegmentCategoryCountData(segmentCategory, helper);
            AnalysisCountDataHelper analysisDataHelper = new AnalysisCountDataHelper(segmentCategoryCountData);
            return analysisDataHelper;
		}

		public AnalysisCountDataHelper(ISegmentCategoryCountData segmentCategoryCountData)
		{
			this.SegmentCategoryCountData = segmentCategoryCountData;
		}

		/// <summary>
		/// Builds count data for the paragraph, lets the category step pick the count data for the
		/// segment's category, and records it. The returned TranslationUnitData stays null unless
		/// DetermineSegmentCategory assigns it through the ref parameter.
		/// </summary>
		public TranslationUnitData ProcessSegmentFromParagraph(IParagraphUnit paragraphUnit, ISegmentPair segment, SearchResults results, bool onlyOneSegment, bool reportLockedSegmentsSeparately)
		{
			TranslationUnitData translationUnitData = null;
            var countData = this.SegmentCategoryCountData.CreateCountData(paragraphUnit, onlyOneSegment, results);

            // This returns a new count data for the category it belongs to
            ICountDataExtendedWithLearnings newCountData = this.SegmentCategoryCountData.DetermineSegmentCategory(
				segment,
                countData,
				results,
                ref translationUnitData,
                reportLockedSegmentsSeparately
			);

            // Add segment to statistics
            if (results != null)
			{
				// When there are no search results, the category is still determined, but the
				// statistics are not updated.
				this.SegmentCategoryCountData.UpdateCountData(paragraphUnit, newCountData, results, onlyOneSegment);
			}

			return translationUnitData;
		}

		/// <summary>
		/// Resets task totals and child file entries, but not the current file counts.
		/// </summary>
		public void Initialize()
		{
			this.AnalysisBandsStatistics.Initialize();
		}

		public void SetFileProperties(ITranslatableFile document, IFileProperties fileInfo)
		{
			this.AnalysisBandsStatistics.SetFileProperties(document, fileInfo);
		}

		public void FileComplete()
		{
			this.AnalysisBandsStatistics.FileComplete();
		}

		/// <summary>
		/// Forwards to the leverage helper, which holds the data these lists are built from.
		/// </summary>
		public List<ISegment> GetUnknownSegments(int maxMatchValue)
		{
			return InternalLeverageHelper.GetUnknownSegments(maxMatchValue);
		}

		public List<ISegment> GetFrequentSegments(int minimumNoOfOccurrences)
		{
			return InternalLeverageHelper.GetFrequentSegments(minimumNoOfOccurrences);
		}

		/// <summary>
		/// Clears through the count data object; the band statistics are reset only by Initialize.
		/// </summary>
		public void Clear()
		{
			this.SegmentCategoryCountData.Clear();
		}
	}
}
