/*
 * Holds an analysis breakdown in which each category is a CountData and Fuzzy is an array of
 * CountData. Two flags ride along with the counts. The class only carries values and has no logic.
 */
namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class AnalysisStatistics
    {
        public CountData New { get; set; }

        public CountData Exact { get; set; }

        public CountData Perfect { get; set; }

        public CountData InContextExact { get; set; }

        public CountData Repeated { get; set; }

        public CountData Total { get; set; }

        public CountData[] Fuzzy { get; set; }

        public bool UpdateExistingWordCounts { get; set; }

        public bool UpdateExistingAnalysisStatistics { get; set; }

        public CountData NewBaseline { get; set; }

        public CountData NewLearnings { get; set; }
    }
}
