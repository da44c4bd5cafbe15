/*
 * Base for word statistics: the value read from any count data is its word count.
 */
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public abstract class WordAnalysisStatisticService : AbstractAnalysisStatisticService
	{
		protected override int GetValue(ICountData data)
		{
			return data.Words;
		}
	}
}
