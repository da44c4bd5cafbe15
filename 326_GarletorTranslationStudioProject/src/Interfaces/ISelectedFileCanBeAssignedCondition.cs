/*
 * The assignment test needs the project and a target FilePhase as well as the file, unlike the
 * other per-file conditions.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface ISelectedFileCanBeAssignedCondition : ISelectedFileCondition
	{
		bool CanBeAssigned(IProjectFile file, IProject project, FilePhase filePhase);
	}
}
