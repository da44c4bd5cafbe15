/*
 * Phase handling for a project: moving files into a named phase with an optional comment, or
 * together with check-in. It also reads the project's phase info and its supported phase names.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.Api.ProjectManagement.Dtos;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IProjectPhasesService
	{
		void ChangeFilesPhase(string phase, IProjectFile[] projectFiles, IProject project, string comment = null);

		void ChangeFilesPhaseWithCheckIn(string phase, IProjectFile[] projectFiles, IProject project);

		ProjectPhaseInfo[] GetProjectPhases(IProject project);

	   IEnumerable<ProjectPhaseNameInfo> GetSupportedPhases(IProject project);
	}
}
