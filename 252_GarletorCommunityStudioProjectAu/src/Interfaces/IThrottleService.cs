/*
 * Contract for limiting analyses: the endpoint calls CanRunAnalysis first, registers each request
 * that completes, then reads the last-hour count.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface IThrottleService : IDisposable
    {
	    long GetLastHourAnalyseCount();
		bool CanRunAnalysis();
        void RegisterAnalysis(AnalysisRequest request);
    }
}
