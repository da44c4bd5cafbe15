/*
 * Runs pre-checks before the package wizard for a whole project or for a file selection, warning
 * the user on failure and returning false. Both paths suspend and synchronize published projects
 * through a scheduled server job, then offer to save unsaved editor documents. The project path
 * also requires translatable files to be bilingual first and translatable source files to have
 * target files last. Checks stop at the first failure, so later steps such as syncing or saving
 * are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Server;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
	public class ProjectPackageValidator : IProjectPackageValidator
	{
		private readonly IMessageService _messageService;
		private readonly IJobService _jobService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IEditorService _editorService;
		private readonly IServerProjectService _serverProjectService;

		public ProjectPackageValidator(IMessageService messageService, IJobService jobService, IExceptionHandlingService exceptionHandlingService, IEditorService editorService, IServerProjectService serverProjectService)
		{
			_messageService = messageService;
			_jobService = jobService;
			_exceptionHandlingService = exceptionHandlingService;
			_editorService = editorService;
			_serverProjectService = serverProjectService;
		}

		public bool ValidateProject(IProject project)
		{
			// The bilingual check runs before the server sync, so a project that fails it never
			// contacts the server.
			if (!AllProjectFilesBilingual(project))
			{
				_messageService.ShowWarning(StringResources.CreateProjectPackageFromProjectAction_FinalizedFilesError);
				return false;
			}

			if (!CanPrepareForWizard(project))
			{
				return false;
			}
			
			if (!SaveAllDocuments())
			{
				return false;
			}

			if (!AllProjectFilesCopiedToTarget(project))
			{
				_messageService.ShowWarning(StringResources.CreateProjectPackageFromProjectAction_HasTranslatableSourceFilesNotCopiedToTarget);
				return false;
			}

			return true;
		}

		public bool ValidateFiles(IProject project, IEnumerable<IProjectFile> files)
		{
			// Returns true when any translatable file in the selection has a latest revision that
			// is not bilingual, which blocks the whole selection.
			if (AreSelectedFilesBilingual(files))
			{
				_messageService.ShowInformation(StringResources.CreateProjectPackageFromFilesAction_FinalizedFilesError, StringResources.CreateProjectPackage_FinalizedFilesError_Title);
				return false;
			}

			if (!CanPrepareForWizard(project))
			{
				return false;
			}
			
			if (!SaveAllDocuments())
			{
				return false;
			}

			return true;
		}

		public bool SaveAllDocuments()
		{
			// Prompts only when at least one open document is dirty; any answer other than Yes
			// aborts validation, and with no dirty documents it returns true without asking.
			if (_editorService.Documents.Any(document => document.IsDirty))
			{
				var question = _messageService.AskYesNoQuestion(StringResources.CreateProjectPackage_SaveAllDocuments);
				if(question == Buttons.Yes) 
				{
					_editorService.SaveAllDocuments();
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		private bool AreSelectedFilesBilingual(IEnumerable<IProjectFile> files)
		{
			// Files that are not ITranslatableFile become null here and are skipped by the null
			// check, so they never block.
			var projectFiles = files.Select(file => file as ITranslatableFile).ToList();

			return projectFiles.Any(file => file != null && file.FileRole == FileRole.Translatable && !file.LatestRevision.IsBilingual);
		}

		private bool AllProjectFilesBilingual(IProject project)
		{
			return AllProjectFiles(project, file => file.FileRole != FileRole.Translatable || file.LatestRevision.IsBilingual);
		}

		private bool AllProjectFilesCopiedToTarget(IProject project)
		{
			return AllProjectFiles(project,
				file => file.FileRole != FileRole.Translatable || !file.IsSource || file.HasTargetLanguageFiles);
		}

		private bool AllProjectFiles(IProject project, Func<ITranslatableFile, bool> predicate)
		{
			// ValidateProject reaches this check first, so a null project throws here before any
			// message is shown.
			if (project == null)
			{
				throw new ArgumentNullException(nameof(project));
			}

			var projectFiles = project.GetTranslatableFiles().ToList();
			return AllProjectFiles(projectFiles, predicate);
		}

		private bool AllProjectFiles(List<ITranslatableFile> projectFiles, Func<ITranslatableFile, bool> predicate)
		{
			return projectFiles.All(predicate);
		}

		private bool CanPrepareForWizard(IProject project)
		{
			if (project.IsPublished)
			{
				// Logon is attempted first; the job is built regardless but scheduled only when
				// the status is Ok, and any other status returns false.
				var status = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.CreateProjectPackageWizard_ConnectionFailedMessage);
				var job = new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService);

				if (status == LogonStatus.Ok)
				{
					var runningJob = _jobService.ScheduleJob(job);

					// Cancellation fails silently, while a server connection error flagged on the
					// job request hands the running job's exception to the handler.
					if (runningJob.Status == JobStatus.Cancelled)
					{
						return false;
					}

					if (job.ServerConnectionError)
					{
						_exceptionHandlingService.HandleException(runningJob.Exception, StringResources.CreateProjectPackageWizard_SyncFailedMessage);
						return false;
					}

					return true;
				}

				return false;
			}

			// Unpublished projects need no server work and pass straight through.
			return true;
		}
	}
}
