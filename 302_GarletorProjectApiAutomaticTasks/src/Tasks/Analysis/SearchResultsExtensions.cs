using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// What the analysis reads from search results: of the main translation memories (the best score, whether a
    /// fuzzy match leaves room for internal leverage) and of its own storage of the segments it has seen (whether a
    /// segment was seen before, the data stored with it, the frequency of an unknown segment).
    /// </summary>
    internal static class SearchResultsExtensions
    {
        /// <summary>
        /// The score of the best result; 0 without results.
        /// </summary>
        public static int GetBestScore(this SearchResults results)
        {
            int best = 0;
            if (results != null && results.Results != null)
            {
                foreach (SearchResult result in results.Results)
                {
                    if (result.ScoringResult != null && result.ScoringResult.Match > best)
                    {
                        best = result.ScoringResult.Match;
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// Whether the results of the analysis storage hold no segment the analysis stored: a result whose unit has
        /// no file index (which every unit the storage keeps gets) is a translation the storage made up, not an
        /// earlier occurrence of the segment.
        /// </summary>
        public static bool CheckIfVirtualTranslation(this SearchResults results)
        {
            return results != null && results.Count > 0
                && (results[0].MemoryTranslationUnit == null || !results[0].MemoryTranslationUnit.FieldValues.Exists("FileIndex"));
        }

        /// <summary>
        /// The data the storage keeps with the unit of the first result; null without results.
        /// </summary>
        public static TranslationUnitData GetTranslationUnitData(this SearchResults results, IAnalysisDataStorage dataStorage)
        {
            return results == null || results.Count == 0 ? null : dataStorage.GetTranslationUnitData(results[0].MemoryTranslationUnit);
        }

        /// <summary>
        /// Counts one more occurrence of the unknown segment the first result stands for, which keeps the best score
        /// any of its occurrences got in the main translation memories.
        /// </summary>
        public static void SetSegmentDataForExportFiles(this SearchResults results, int maxMatchValue, UnknownSegmentList segmentData)
        {
            if (segmentData == null || results == null || results.Count == 0 || results[0].MemoryTranslationUnit?.ResourceId == null)
            {
                return;
            }
            UnknownSegment segment = segmentData[results[0].MemoryTranslationUnit.ResourceId.Guid.ToString()];
            if (segment != null)
            {
                segment.Frequency++;
                segment.Score = Math.Max(segment.Score, maxMatchValue);
            }
        }

        /// <summary>
        /// Whether a match below 100% leaves the segment to internal leverage: an earlier occurrence of the segment
        /// in the files analysed, or a better internal fuzzy match, counts before it.
        /// </summary>
        public static bool IsCandidateForInternalLeverage(this SearchResult result)
        {
            return result != null && result.ScoringResult != null && result.ScoringResult.Match < 100;
        }
    }
}
