/*
 * Asynchronous calls for analysis: TriggerAnalysis takes a job id and returns an int id, which
 * QueryAnalysisStatus and GetAnalysis then take as analysisId.
 */
using System;
using System.Threading.Tasks;

using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.Core.Globalization.Async;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
	using Analysis = Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model.Analysis;

    /// <summary>
    /// Interface for calling analyze API.
    /// </summary>
    public interface IAnalyzeService : IDisposable
    {
        Task<Analysis> GetAnalysis(int analysisId);

        Task<int> TriggerAnalysis(int jobId);

        /// <summary>
        /// Returns the current AnalysisStatus for the analysis.
        /// </summary>
        Task<AnalysisStatus> QueryAnalysisStatus(int analysisId);
    }
}
