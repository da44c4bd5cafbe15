/*
 * Decides whether selected project files can be checked out, and requires every file in a
 * selection to pass CanCheckOut. A file qualifies only if its project allows the check-out
 * operation, it is not cancelled or already checked out, it is in the project and not corrupted,
 * its merge state allows it, and it is not a source language file.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions.Conditions
{
	public class SelectedCheckOutFileCondition : SelectedFileCondition, ISelectedCheckOutFileCondition
	{
		public SelectedCheckOutFileCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
		{
			_conditionIsFor = ConditionIsFor.FileAndProject;
		}

		public bool CanCheckOut(IProjectFile file)
		{
			var allowsCheckOutOperation = file.Project.AllowsOperation("CheckOutFilesOperation");
			if (!allowsCheckOutOperation)
			{
				return false;
			}
			if (file.IsCanceled)
			{
				return false;
			}
			if (file.CheckedOut)
			{
				return false;
			}

			if (file.LocalFileState == LocalFileState.NotInProject || file.LocalFileState ==LocalFileState.Corrupted)
			{
				return false;
			}

			if (file is ITranslatableFile projectFile)
			{
				if (projectFile.MergedFile?.MergeState == MergeState.Pending)
				{
					return false;
				}

				// A merged file is accepted only while its own merge is pending, the reverse of
				// the test just above.
				if (projectFile is IMergedTranslatableFile mergedProjectFile && mergedProjectFile.MergeState != MergeState.Pending)
				{
					return false;
				}
			}

			// Source language files are refused; target language files and files of other types go
			// through.
			if (file is ILanguageFile languageFile)
			{
				if (languageFile.IsSource)
				{
					return false;
				}
			}

			return true;
		}

		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			return files.All(CanCheckOut);
		}
	}
}
