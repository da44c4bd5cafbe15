/*
 * Declares storage for analysis data. Translation units are added per file index with their count
 * data, internal match result and scoring result. Segments can be searched exactly, or fuzzily
 * within a file index, and repetition data can be reset or updated.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Exceptions;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
	public interface IAnalysisDataStorage
	{
		ImportResult AddTranslationUnit(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult);
		void Clear();
		SearchResults SearchSegment(Segment segment);
		SearchResults FuzzySearchSegment(Segment segment, int fileIndex);
		void ResetRepetitionData();
		TranslationUnitData GetTranslationUnitData(TranslationUnit tu);
		void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData);
		/// <summary>
		/// Takes the same arguments as AddTranslationUnit but returns a bool rather than an import
		/// result.
		/// </summary>
		bool CheckIfCrossFileRepetitionUpdate(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult);

		SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }
	}
}
