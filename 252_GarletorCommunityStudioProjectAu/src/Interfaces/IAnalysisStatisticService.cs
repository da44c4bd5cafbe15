/*
 * Contract for adding one set of analysis statistics to an existing AnalysisResult, with any extra
 * untyped arguments passed through as a params array.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
	public interface IAnalysisStatisticService
	{
		void AddAnalysisStatistic(AnalysisResult result, IAnalysisStatistics analysisStatistics, params object[] parameters);
	}
}
