using System;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.AutomaticTasks.Analysis.Exports;
using Garletor.ProjectApi.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    /// <summary>
    /// Component for storing data into a Translation Memory used at analysing the source text/parsing source files.
    /// </summary>
    public interface IAnalysisDataStorage
    {
        /// <summary>
        /// Add translation unit to the storage. Task operates with non-direct save.
        /// </summary>
        /// <param name="tu">Overall segment translation unit.</param>
        /// <param name="fileIndex">File index holder.</param>
        /// <param name="countData">Segment count data.</param>
        /// <param name="internalMatchResult">Internal repetitions match result.</param>
        /// <param name="scoringResult">Segment scoring result.</param>
        /// <returns></returns>
        ImportResult AddTranslationUnit(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult);

        /// <summary>
        /// Disposes storages and resets data.
        /// </summary>
        void Clear();

        /// <summary>
        /// Searches data storage.
        /// </summary>
        /// <param name="segment">Segment to look for.</param>
        /// <returns>search results.</returns>
        SearchResults SearchSegment(Segment segment);

        /// <summary>
        /// Repetitions fuzzy search of the data storage.
        /// </summary>
        /// <param name="segment">Segment to look for.</param>
        /// <param name="fileIndex">File index holder.</param>
        /// <returns>saerch reusltls.</returns>
        SearchResults FuzzySearchSegment(Segment segment, int fileIndex);

        /// <summary>
        /// Reset all 'NOT first in file repetition' overall number at the data storage.
        /// Used when repeated analysis command run.
        /// </summary>
        void ResetRepetitionData();

        /// <summary>
        /// Returns the analysis data held for the given unit.
        /// </summary>
        TranslationUnitData GetTranslationUnitData(TranslationUnit tu);

        /// <summary>
        /// Replaces the internal repetition counts stored for the unit.
        /// </summary>
        void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData);

        /// <summary>
        /// Decides the segment category from an internal match result and a score; its value can be
        /// replaced after construction.
        /// </summary>
        SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }

        /// <summary>
        /// Takes the same arguments as AddTranslationUnit and reports whether the unit counts as a
        /// cross-file repetition update.
        /// </summary>
        bool CheckIfCrossFileRepetitionUpdate(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult);
    }
}
