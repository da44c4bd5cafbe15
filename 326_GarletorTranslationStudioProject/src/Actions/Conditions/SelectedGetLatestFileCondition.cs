/*
 * Decides whether the latest version of selected files can be fetched. Each file's project must be
 * published and the file must not be corrupted, and AreFilesSupported requires every file in a
 * selection to meet both.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions
{
    public class SelectedGetLatestFileCondition : SelectedFileCondition, ISelectedGetLatestFileCondition
	{
	    public SelectedGetLatestFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
	        : base(projectManagementService, eventAggregator)
	    {
	        _conditionIsFor = ConditionIsFor.FileAndProject;
	    }

		public bool CanGetLatestVersion(IProjectFile file)
		{
            if (!file.Project.IsPublished)
            {
                return false;
            }

		    // Any local state other than Corrupted is accepted, including states that the check-in
		    // and check-out conditions refuse.
		    return file.LocalFileState != LocalFileState.Corrupted;

		}

		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			return files.All(CanGetLatestVersion);
		}
	}
}
