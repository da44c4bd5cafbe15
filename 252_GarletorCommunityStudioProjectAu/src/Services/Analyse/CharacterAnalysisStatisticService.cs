/*
 * Fixes the counted unit to characters for the number and percentage character services, which
 * still supply the formatting and the target list.
 */
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public abstract class CharacterAnalysisStatisticService : AbstractAnalysisStatisticService
	{
		protected override int GetValue(ICountData data)
		{
			return data.Characters;
		}
	}
}
