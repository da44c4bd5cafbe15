namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// The counts of one fuzzy match band.
    /// </summary>
    public class FuzzyCountData : CountData, IFuzzyCountData
    {
        internal FuzzyCountData(IAnalysisBand band, Xml.CountData xmlCountData) : base(xmlCountData)
        {
            Band = band;
        }

        public IAnalysisBand Band { get; private set; }
    }
}
