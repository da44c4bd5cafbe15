/*
 * Narrows the current-project condition so that it holds only for projects the base accepts that
 * also report IsInPlace.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	public class CurrentProjectIsInPlaceCondition : CurrentProjectCondition
	{
		protected override bool IsProjectSupported(IProject project)
		{
			return base.IsProjectSupported(project) && project.IsInPlace;
		}
	}
}
