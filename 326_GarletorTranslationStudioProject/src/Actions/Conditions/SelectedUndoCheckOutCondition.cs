/*
 * Decides whether undo check-out is offered: AreFilesSupported requires every selected file to
 * pass CanUndoCheckOut. A file passes only when its project's publish operation exists and has
 * Succeeded, and the file is checked out online. A translatable file must also not be linked to a
 * merged file that is already Merged. If it is itself a merged container, it must be in the Merged
 * state. SelectedFiles exposes the selection array held by the base class.
 */
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions
{
	public class SelectedUndoCheckOutCondition : SelectedFileCondition, ISelectedUndoCheckOutCondition
	{
		public SelectedUndoCheckOutCondition(IProjectManagementService projectManagementService, Desktop.Platform.Services.IEventAggregator eventAggregator)
			: base(projectManagementService, eventAggregator)
		{
			_conditionIsFor = ConditionIsFor.BothAnyFile;
		}

		public IProjectFile[] SelectedFiles => _selectedFiles;

		public bool CanUndoCheckOut(IProjectFile file)
		{
			var publishProjectOperation = file.Project.PublishProjectOperation;
			// The null test runs before Status is read, so a project with no publish operation is
			// rejected rather than throwing.
			if (publishProjectOperation == null || publishProjectOperation.Status != PublicationStatus.Succeeded) 
			{
				return false;
			}

			if (!file.IsCheckedOutOnline)
			{
				return false; // nothing to undo
			}

			var asTranslatableFile = file as ITranslatableFile;
			if (asTranslatableFile != null)
			{
				var mergedFile = asTranslatableFile.MergedFile;
				if (mergedFile != null && mergedFile.MergeState == MergeState.Merged) 
				{
					return false;
				}

				var asContainerFile = asTranslatableFile as IMergedTranslatableFile;
				// A container file passes only once merged, while a file inside a merged container
				// is rejected.
				if (asContainerFile != null && asContainerFile.MergeState != MergeState.Merged)
				{
					return false;
				}
			}

			return true;
		}

		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			// LINQ All returns true for an empty array, so an empty selection counts as supported
			// here.
			return files.All(CanUndoCheckOut);
		}
	}
}
