namespace Garletor.ProjectApi
{
    /// <summary>
    /// A fuzzy match band of an analysis: the matches whose value lies between its minimum and
    /// maximum.
    /// </summary>
    public interface IAnalysisBand
    {
        int MinimumMatchValue { get; }

        int MaximumMatchValue { get; }
    }
}
