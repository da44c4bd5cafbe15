/*
 * Decides whether selected project files can be checked in, and requires every file in a selection
 * to pass CanCheckIn. The project must allow the check-in operation. After that a corrupted file
 * is accepted at once, while any other file must be checked out to the current user, be Modified
 * or ConversionNotAllowed, and pass the merge rules.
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
    class SelectedCheckInFileCondition : SelectedFileCondition, ISelectedCheckInFileCondition
	{
		public SelectedCheckInFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
			: base(projectManagementService, eventAggregator)
		{
			_conditionIsFor = ConditionIsFor.FileAndProject;
		}

		public bool CanCheckIn(IProjectFile file)
		{
			var allowsCheckInOperation = file.Project.AllowsOperation("CheckInFilesOperation");
			if (!allowsCheckInOperation)
			{
				return false;
			}

		    // This test comes before the check-out and merge checks, so a corrupted file passes
		    // whatever its check-out or merge state.
		    if (file.LocalFileState == LocalFileState.Corrupted)
		    {
		        return true;
		    }

		    if (!file.CheckedOut)
			{
				return false;
			}

			if (!file.CheckedOutToMe)
			{
				return false;
			}

			if (file.LocalFileState != LocalFileState.Modified &&
			    file.LocalFileState != LocalFileState.ConversionNotAllowed)
			{
				return false;
			}

			if (file is ITranslatableFile projectFile)
			{
				if (projectFile.MergedFile?.MergeState == MergeState.Pending)
				{
				    return false;
				}

			    if (projectFile is IMergedTranslatableFile mergedProjectFile && mergedProjectFile.MergeState != MergeState.Pending)
			    {
			        return false;
			    }
			}

			return true;
		}

		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			return files.All(CanCheckIn);
		}
	}
}
