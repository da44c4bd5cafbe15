/*
 * One statistics entry: counts in Value, with analysis band, confirmation level, lock flag and
 * translation origin, all settable.
 */
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    public interface IDocumentStatisticsData
    {
        Garletor.ProjectApi.IAnalysisBand AnalysisBand { get; set; }
        Garletor.Core.Globalization.ConfirmationLevel ConfirmationLevel { get; set; }
        bool Locked { get; set; }
        string TranslationOrigin { get; set; }
        Garletor.ProjectApi.ICountData Value { get; set; }
    }
}
