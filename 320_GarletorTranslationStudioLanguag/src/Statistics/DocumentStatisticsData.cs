/*
 * Mutable record for one statistics group: its mapped origin name, confirmation level, lock flag,
 * accumulated counts and optional analysis band, filled in by StatisticsComputerHelper.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    public class DocumentStatisticsData : IDocumentStatisticsData
    {
        public string TranslationOrigin { get; set; }
        public ConfirmationLevel ConfirmationLevel { get; set; }
        public bool Locked { get; set; }
        public ICountData Value { get; set; }
        public IAnalysisBand AnalysisBand { get; set; }
    }
}
