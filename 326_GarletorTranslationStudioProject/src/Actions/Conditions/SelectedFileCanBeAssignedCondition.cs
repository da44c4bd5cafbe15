/*
 * Decides whether a file can be assigned in a given phase of a project. CanBeAssigned first checks
 * that the project has a phase with that name, looked up through the injected phases service, and
 * that the file's project is published. It then requires that the file is not part of a merge, is
 * localizable or auxiliary, is a target rather than a source file, and is not corrupted.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions
{
	public class SelectedFileCanBeAssignedCondition : SelectedFileCondition, ISelectedFileCanBeAssignedCondition
	{
		private readonly IProjectPhasesService _projectPhasesService;

		public SelectedFileCanBeAssignedCondition(IProjectPhasesService projectPhasesService, IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
            : base(projectManagementService, eventAggregator)
		{
			_projectPhasesService = projectPhasesService;
			_conditionIsFor = ConditionIsFor.FileAndProject; 
		}

		public bool CanBeAssigned(IProjectFile file, IProject project, FilePhase filePhase)
		{
			var projectFile = file as ITranslatableFile;
			// Phases come from the project argument, while the published flag is read from the
			// file's own project.
			if (HasAllProjectPhases(project, filePhase) && file.Project.IsPublished)
			{
				if (projectFile == null || projectFile.MergedFile == null)
				{
					if (IsLocalizable(file) && IsTargetFile(file))
					{
						return file.LocalFileState != LocalFileState.Corrupted;
					}
				}
			}
			return false;
		}

		private bool HasAllProjectPhases(IProject project, FilePhase filePhase)
		{
			// The enum value's name from ToString is compared with each phase Name by exact,
			// case-sensitive equality.
			return _projectPhasesService.GetProjectPhases(project).Any(x => x.Name == filePhase.ToString());
		}

		private bool IsLocalizable(IProjectFile file)
		{
			return file.FileRole == FileRole.Localizable || file.FileRole == FileRole.Auxiliary;
		}

		private bool IsTargetFile(IProjectFile file)
		{
			var projectFile = file as ITranslatableFile;
			var localizable = file as ILocalizableFile;
			// A file counts as a target if either interface it implements reports it as not a
			// source.
			return (projectFile != null && !projectFile.IsSource) || (localizable != null && !localizable.IsSource);
		}
	}
}
