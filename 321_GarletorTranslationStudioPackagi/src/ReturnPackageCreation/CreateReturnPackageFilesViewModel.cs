/*
 * Feeds the return package wizard's file list from the wizard data's task files and maps the
 * ticked items back to task files. For published projects UpdateMessage picks one message. Without
 * a server logon it reports missing local files as errors, or otherwise stale data as a warning,
 * each formatted with the reason from GetServerStatusMessage. With a logon it warns about files
 * checked out to another user.
 */
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using Garletor.TranslationStudio.Packaging.ProjectPackageFilesControl;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
	public class CreateReturnPackageFilesViewModel : BasePackageFilesViewModel<ICreateReturnPackageWizardData>
	{
		public CreateReturnPackageFilesViewModel(IProject project)
			: base(project)
		{
		}

		public ITaskFile[] GetCheckedTaskFiles()
		{
			// Matches on project file Guid, so every task file whose project file is ticked is
			// returned, even when several tasks share one file.
			var selectedProjectFileGuids = ProjectFiles.Where(f => f.IsSelected).Select(f => f.ProjectFile.Guid).ToArray();
			return WizardData.TaskFiles.Where(tf => selectedProjectFileGuids.Contains(tf.ProjectFile.Guid)).ToArray();
		}

		protected override void InitializeFiles()
		{
			foreach (var f in WizardData.TaskFiles)
			{
				ProjectFiles.Add(new WizardFileItem(f.ProjectFile, new CreateReturnPackageFileSelectionStrategy(WizardData)));
			}
		}

		protected override void UpdateMessage()
		{
			IsWarningVisible = false;
			IsErrorVisible = false;
			// Unpublished projects show no message; both flags were just cleared.
			if (!WizardData.Project.IsPublished)
			{
				return;
			}

			var serverStatusMessage = GetServerStatusMessage();
			if (!WizardData.SuccessFullyConnectedAndLoggedOn)
			{
				// Error cases are checked before the warning. With no task files All is true, so
				// the all-missing error shows.
				if (WizardData.TaskFiles.All(f => f.ProjectFile.LocalFileState == LocalFileState.Missing))
				{
					Message = string.Format(StringResources.ReturnPackageCreation_FilesWizardPage_AllMissing, serverStatusMessage);
					IsErrorVisible = true;
				}
				else if (WizardData.TaskFiles.Any(f => f.ProjectFile.LocalFileState == LocalFileState.Missing))
				{
					Message = string.Format(StringResources.ReturnPackageCreation_FilesWizardPage_SomeMissing, serverStatusMessage);
					IsErrorVisible = true;
				}
				else
				{
					// Every local file is present, so only a warning that data may be out of date
					// is shown.
					Message = string.Format(StringResources.ReturnPackageCreation_NoServerConnectionOutOfDateData, serverStatusMessage);
					IsWarningVisible = true;
				}
			}
			else
			{
				// Same order as above: with no task files the all-checked-out warning shows.
				if (WizardData.TaskFiles.All(f => f.ProjectFile.CheckedOutToAnotherUser))
				{
					Message = StringResources.ReturnPackageCreation_FilesWizardPage_AllCheckedOutToAnotherUser;
					IsWarningVisible = true;
				}
				else if (WizardData.TaskFiles.Any(f => f.ProjectFile.CheckedOutToAnotherUser))
				{
					Message = StringResources.ReturnPackageCreation_FilesWizardPage_SomeCheckedOutToAnotherUser;
					IsWarningVisible = true;
				}
			}
		}

		/// <summary>
		/// Checks cancelled logon, then failed logon, then connection error. It returns null when
		/// none applies, and string.Format inserts a null argument as empty text.
		/// </summary>
		private string GetServerStatusMessage()
		{
			if (WizardData.LogonCancelled)
			{
				return StringResources.ReturnPackageCreation_FilesWizardPage_LogonCancelled;
			}

			if (WizardData.LogonFailed)
			{
				return StringResources.ReturnPackageCreation_FilesWizardPage_LogonFailed;
			}

			if (!WizardData.ServerConnectionError)
			{
				return null;
			}

			return StringResources.ReturnPackageCreation_FilesWizardPage_ServerConnectionFailed;
		}
	}
}
