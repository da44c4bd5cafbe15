/*
 * Contract for turning an AnalysisRequest into an AnalysisResult, which the analyse endpoint calls
 * once per accepted upload.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface IAnalyseService
    {
        AnalysisResult Analyse(AnalysisRequest request);
    }
}
