/*
 * Base for segment statistics: the value read from any count data is its segment count.
 */
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public abstract class SegmentAnalysisStatisticService : AbstractAnalysisStatisticService
	{
		protected override int GetValue(ICountData data)
		{
			return data.Segments;
		}
	}
}
