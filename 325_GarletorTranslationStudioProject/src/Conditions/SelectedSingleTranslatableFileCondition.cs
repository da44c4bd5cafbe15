/*
 * Holds only when exactly one file is selected and that file is translatable. Its project, if it
 * has one, must not be in place, must not have IsLCProject set, and must not be disabled.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
	class SelectedSingleTranslatableFileCondition : SelectedFileCondition, ISelectedSingleTranslatableFileCondition
	{
		public SelectedSingleTranslatableFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
			: base(projectManagementService, eventAggregator)
		{
		}

		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			// The base check is never called here, so two selected files, or one file that isn't
			// translatable, give false.
			if (files.Length == 1 && files[0] is ITranslatableFile)
			{
                var project = files[0].Project;
                // A file with no project passes without any project flag being read.
                return project == null || (!project.IsInPlace && project.IsLCProject == false && project.IsProjectDisabled == false);
            }

            return false;
		}
	}
}
