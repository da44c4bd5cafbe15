/*
 * Parameter bag with no behaviour that passes statistics state as one object: string-keyed
 * document results, source word counts, dimensions and their values, count data, and three flags
 * for target population and fuzzy calculation.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;

using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    public class UpdateResultsInput
    {
        public Dictionary<string, IDocumentStatisticsData> Results { get; set; }
        public WordCounts SourceCounts { get; set; }
        public List<DocumentStatisticsDimensions> Dimensions { get; set; }
        public DimensionValues Values { get; set; }
        public ICountData CountData { get; set; }
        public bool IsTargetPopulated { get; set; }
        public bool CalculateFuzzyForAllMatchingBands { get; set; }
        public bool CalculateFuzzyAlways { get; set; }
    }
}
