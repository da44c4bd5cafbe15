/*
 * Count data tied to one analysis band, exposed read-only.
 */
namespace Garletor.ProjectApi
{
    public interface IFuzzyCountData : ICountData
    {
        Garletor.ProjectApi.IAnalysisBand Band { get; }
    }
}
