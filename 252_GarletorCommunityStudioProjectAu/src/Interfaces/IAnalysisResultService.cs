/*
 * Contract for building an AnalysisResult from an IProject, with whitespace inclusion off unless
 * the caller passes true.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
	public interface IAnalysisResultService
	{
		AnalysisResult Build(IProject project, bool includeWhiteSpaces = false);
	}
}
