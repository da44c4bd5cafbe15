using Garletor.ProjectApi;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// The counts of one fuzzy band added up over several analyses.
    /// </summary>
    public class CompoundFuzzyCountData : CountData, IFuzzyCountData
    {
        public CompoundFuzzyCountData(IAnalysisBand band)
        {
            Band = band;
        }

        public IAnalysisBand Band { get; }
    }
}
