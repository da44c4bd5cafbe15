using System;
using System.Threading.Tasks;

using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.Core.Globalization.Async;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
    /// <summary>
    /// The id returned by InitiateJob is the jobId that TriggerAnalysis and TriggerTranslation
    /// take, and that CompleteJob completes.
    /// </summary>
    public interface ITranslateAndAnalyzeJob : IDisposable
    {
        /// <summary>
        /// Initiates token job via Core API.
        /// </summary>
        /// <param name="analysisOptions"></param>
        /// <returns>Id of new job.</returns>
        Task<int> InitiateJob(AnalysisOptions analysisOptions);

        /// <summary>
        /// Completes a job via Core API.
        /// </summary>
        /// <param name="jobId"></param>
        Task CompleteJob(int jobId);
    }
}
