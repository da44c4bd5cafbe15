/*
 * Opens a project's settings dialog and then carries its changes to the server, the project list
 * and event listeners. For a published project, Show first logs on and schedules a
 * suspend-and-synchronize job, and the job's outcome and permission decide, through a UI filter,
 * whether the dialog is editable. Target languages and file type settings are captured before the
 * dialog so they can be compared afterwards. After a save, the project is saved locally, server
 * settings are pushed when the server is reachable and permission was granted, and the service
 * saves and refreshes. Added-language handling, resuming synchronization where flagged, and the
 * change events run whether or not the dialog was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.ProjectManagement.Events;
using Garletor.ProjectApi.Events;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	/// <summary>
	/// Holds only injected services; each Show call keeps its own state in locals, so nothing
	/// carries over between calls.
	/// </summary>
	public class ProjectSettingsDialogHelper : IProjectSettingsDialogHelper
	{
		private readonly IJobService _jobService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IMessageService _messageService;
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
		private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
		private readonly IWizardBuilderFactory _wizardBuilderFactory;
		private readonly IStudio _studio;
		private readonly IEventAggregator _eventAggregator;
		private readonly IServerConnectionService _serverConnectionService;

		public ProjectSettingsDialogHelper(IJobService jobService, IExceptionHandlingService exceptionHandlingService, IMessageService messageService, IProjectSettingsDialogBuilder projectSettingsDialogBuilder, IBatchProcessingWizardDataBuilder wizardDataBuilder, IWizardBuilderFactory wizardBuilderFactory, IStudio studio, IEventAggregator eventAggregator, IServerConnectionService serverConnectionService)
		{
			_jobService = jobService;
			_exceptionHandlingService = exceptionHandlingService;
			_messageService = messageService;
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
			_wizardDataBuilder = wizardDataBuilder;
			_wizardBuilderFactory = wizardBuilderFactory;
			_studio = studio;
			_eventAggregator = eventAggregator;
			_serverConnectionService = serverConnectionService;
		}

		/// <summary>
		/// configureProjectSettingsDialog may be null; serverProjectService is used only when the
		/// project is published, and service only when the dialog is saved.
		/// </summary>
		public void Show(IProject project, IProjectManagementService service, IServerProjectService serverProjectService, ConfigureProjectSettingsDialogDelegate configureProjectSettingsDialog)
		{
			Language[] oldTargetLanguages = project.TargetLanguages;
			// The snapshot is XML text, so a later string comparison detects any change in the
			// file type groups.
			var oldFileTypeSettings = FileTypeSettings(project);

			bool saved = false;
			var hasServerPermission = false;
			var resumeSynchronizationThread = false;
			ISettingsUIFilter settingsUIFilter = null;

			if (project.IsPublished)
			{
				bool canEditProject;
				if (serverProjectService.EnsureUserLoggedOn(project) == LogonStatus.LoggedOn)
				{
					var job = new SuspendAndSynchronizeProjectJobRequest(project, serverProjectService,
						"PROJ.edit");

					// A failed sync is reported but Show goes on; because the status is then not
					// Completed, the dialog opens read-only.
					var syncJob = _jobService.ScheduleJob(job);
					if (syncJob.Status == JobStatus.Failed)
					{
						_exceptionHandlingService.HandleException(syncJob.Exception,
							StringResources.ProjectManagementService_SavingServerSettings_SyncFailed);
					}

					// A null HasPermission counts as no permission, which also blocks the server
					// update after saving.
					hasServerPermission = job.HasPermission.HasValue && job.HasPermission.Value;
					canEditProject = syncJob.Status == JobStatus.Completed && hasServerPermission;
					// Synchronization is resumed at the end only in this case, when the project
					// became editable.
					resumeSynchronizationThread = canEditProject;
				}
				else
				{
					// Without a logon the dialog is read-only and hasServerPermission stays false,
					// so no server update follows.
					canEditProject = false;
				}

				// Non-published projects keep a null filter.
				settingsUIFilter = new ServerProjectSettingsUIFilter(canEditProject);
			}

			using (var settingsDialog = _projectSettingsDialogBuilder.CreateProjectSettingsDialog(project, settingsUIFilter))
			{
				// The caller's hook runs before the handlers are attached and before the dialog is
				// shown.
				configureProjectSettingsDialog?.Invoke(settingsDialog);

				// Whichever of Saved or Canceled fires last decides the result; if neither fires,
				// saved stays false.
				settingsDialog.Saved += (sender, e) => saved = true;
				settingsDialog.Canceled += (sender, e) => saved = false;
				settingsDialog.ShowDialog(_studio.DefaultOwnerWindow);
			}

			if (saved)
			{
				project.Save();

				// The && chain short-circuits, so server availability is queried only for
				// published projects, and a reachable server is still skipped without permission.
				var saveServerProjectSettings = project.IsPublished &&
											_serverConnectionService.IsServerAvailable(project.PublishProjectOperation.UnqualifiedServerUri.AbsoluteUri,
															project.PublishProjectOperation.OriginalServerUserName,
															project.PublishProjectOperation.ServerUserName)
											&& hasServerPermission;

				if (saveServerProjectSettings)
				{
					// The job runs the named project operation with a null argument; its
					// completion callback does nothing.
					var job = new JobRequest(Garletor.TranslationStudio.ProjectManagement.StringResources.ProjectManagementService_SavingServerSettings,
						context => { project.ExecuteOperation("UpdateServerProjectSettingsOperation", null); },
						_ => { });
					var updateServerProjectJob = _jobService.ScheduleJob(job);
					// A failed server update is reported, but the local SaveChanges and
					// RefreshProjects still run.
					if (updateServerProjectJob.Status == JobStatus.Failed)
					{
						_exceptionHandlingService.HandleException(updateServerProjectJob.Exception,
							StringResources.ProjectManagementService_SavingServerSettingsFailed);
					}
				}

				service.SaveChanges();
				service.RefreshProjects();
			}

			// Runs even after a cancel; it returns at once unless the project is upgrading.
			HandleAddedTargetLanguages(project, oldTargetLanguages);

			if (project.IsPublished && resumeSynchronizationThread)
			{
				serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
			}

			// Except is a set difference: old {de, fr} and new {de, fr, it} give [it]; removed
			// languages are not reported.
			var addedTargetLanguages = project.TargetLanguages.Except(oldTargetLanguages).ToList();
			if (addedTargetLanguages.Count > 0)
			{
				_eventAggregator.Publish(new UpdatedProjectTargetLanguagesEvent { AddedTargetLanguages = addedTargetLanguages });
			}
			// Compares the before and after XML text as strings; equal text means no filter event.
			if (FileTypeSettings(project) != oldFileTypeSettings)
			{
				_eventAggregator.Publish(new ProjectFilterSettingsChangedEvent());
			}

			// Published at the end of every call, saved or not.
			_eventAggregator.Publish(new ProjectSettingsClosedEvent(project.Guid));
		}

		/// <summary>
		/// The project's file type settings as text: the settings groups of its list of file types and of each file
		/// type (named by the file type's id).
		/// </summary>
		private static string FileTypeSettings(IProject project)
		{
			// Gathers every file type definition id plus the list-level group id; intersecting
			// with the project's group ids means only groups the project has are copied into the
			// bundle.
			var ids = project.FileTypeConfiguration.FilterManager.FileTypeDefinitions
				.Select(definition => definition.FileTypeInformation.FileTypeDefinitionId.Id)
				.Concat(new[] { "FileTypeManagerConfigurationSettingsGroup" });
			var fileTypeSettings = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
			foreach (var id in project.Settings.GetSettingsGroupIds().Intersect(ids).ToList())
			{
				fileTypeSettings.GetSettingsGroup(id).ImportSettings(project.Settings.GetSettingsGroup(id));
			}
			// The using block disposes the XmlWriter, which flushes it before ToString reads the
			// text.
			var text = new StringWriter();
			using (var writer = XmlWriter.Create(text))
			{
				Garletor.Core.Settings.SettingsUtil.SerializeSettingsBundle(writer, fileTypeSettings);
			}
			return text.ToString();
		}

		/// <summary>
		/// Offers a batch task run for added target languages, only while the project is upgrading,
		/// only when at least one language was added, and only if the user answers Yes.
		/// </summary>
		private void HandleAddedTargetLanguages(IProject project, IEnumerable<Language> oldTargetLanguages)
		{
			if (project.Status != ProjectStatus.Upgrading)
			{
				// Nothing to do since the project is not being updated.
				return;
			}

			var newTargetLanguages = project.TargetLanguages;
			var addedTargetLanguages = newTargetLanguages.Except(oldTargetLanguages);
			if (!addedTargetLanguages.Any())
			{
				// Nothing to do since no language pairs have been added
				return;
			}

			// The files view is refreshed before the question, so the refresh happens even when
			// the user answers No.
			_eventAggregator.Publish(new RefreshFilesViewServiceEvent());

			if (_messageService.AskYesNoQuestion(StringResources.ProjectSettingsAction_AddedTargetLanguages) == Buttons.No)
			{
				return;
			}

			// Create a wizard that will run a batch task on the newly added files.
			var startTaskTemplate = project.StartTaskTemplate
									?? project.ProjectsProvider.Workflow.ComplexTaskTemplates[0];

			// The source template is the project's start template, or the workflow's first complex
			// template when none is set; the result is a sequence starting at Split.
			var taskTemplate = CreateTaskTemplateForAddedTargetLanguages(project.ProjectsProvider.Workflow, startTaskTemplate);
			var sharedData = _wizardDataBuilder.TryCreateBatchProcessingWizardData(project, taskTemplate);
			// When no wizard data can be created, the method returns without showing a wizard.
			if (sharedData == null)
			{
				return;
			}
			// The custom template is set on the shared data after it is created.
			sharedData.TaskTemplate = taskTemplate;

			var factory = new BatchProcessingWizardFactory(_wizardBuilderFactory.CreateBuilder());

			var wizard = factory.CreateBatchProcessingWizard(sharedData);
			wizard.Show();
		}

		/// <summary>
		/// Keeps the sub-tasks from the first Split onwards: [A, B, Split, C, D] gives index 2 and
		/// a 5 - 2 = 3 element array [Split, C, D].
		/// </summary>
		private static IComplexTaskTemplate CreateTaskTemplateForAddedTargetLanguages(IWorkflow workflow, IComplexTaskTemplate orginalComplexTaskTemplate)
		{
			ITaskTemplate[] subTaskTemplates;

			// Strip off task templates before start of task template sequence named "Split"
			// since they are not needed, ie do not have to be executed again
			var startTaskIndex = Array.FindIndex(orginalComplexTaskTemplate.SubTaskTemplates, t => t.Id == "Garletor.ProjectApi.AutomaticTasks.Split");
			if (startTaskIndex == -1)
			{
				// When the original has no Split step, the sequence is just the workflow's Split
				// template.
				subTaskTemplates = new[] { workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks.Split") };
			}
			else
			{
				subTaskTemplates = new ITaskTemplate[orginalComplexTaskTemplate.SubTaskTemplates.Length - startTaskIndex];
				Array.Copy(orginalComplexTaskTemplate.SubTaskTemplates, startTaskIndex, subTaskTemplates, 0, subTaskTemplates.Length);
			}

			// Wraps the sequence in a new complex template named "Custom" with the id "__CUSTOM".
			return workflow.CreateComplexTaskTemplate("Custom", "__CUSTOM", subTaskTemplates);
		}
	}
}
