using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Statistics;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// The counts of one fuzzy band added up over several analyses.
    /// </summary>
    internal class CompoundFuzzyCountData : CountData, IFuzzyCountData
    {
        public CompoundFuzzyCountData(IAnalysisBand band)
        {
            Band = band;
        }

        public IAnalysisBand Band { get; }
    }
}
