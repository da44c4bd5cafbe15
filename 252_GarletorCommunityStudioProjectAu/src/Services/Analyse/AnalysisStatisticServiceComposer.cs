/*
 * Passes one AddAnalysisStatistic call to several statistic services, so the same statistics fill
 * every list those services write to, such as counts and percentages.
 */
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class AnalysisStatisticServiceComposer : IAnalysisStatisticService
	{
		private IAnalysisStatisticService[] nodes;

		public AnalysisStatisticServiceComposer(IAnalysisStatisticService[] nodes)
		{
			this.nodes = nodes;
		}

		public void AddAnalysisStatistic(AnalysisResult result, IAnalysisStatistics analysisStatistics, params object[] parameters)
		{
			// Nodes run in array order and all receive the same arguments. An empty array does
			// nothing, and an exception from one node stops the nodes after it.
			foreach (var node in nodes)
			{
				node.AddAnalysisStatistic(result, analysisStatistics, parameters);
			}
		}
	}
}
