namespace Garletor.ProjectApi
{
    /// <summary>
    /// Represents fuzzy count data extended
    /// </summary>
    public interface IFuzzyCountDataExtended : ICountDataExtended, ICountData
    {
        /// <summary>
        /// gets the analysis band of the count data
        /// </summary>
        Garletor.ProjectApi.IAnalysisBand Band { get; }
        
    }
}
