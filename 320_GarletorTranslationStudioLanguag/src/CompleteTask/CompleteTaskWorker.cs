/*
 * Completes accepted cloud manual tasks from the desktop side. ExecuteAsync runs a fixed chain of
 * guards: all tasks accepted, local copies present, login, editor documents closed, API client
 * built and user outcome collected. It stops quietly at the first guard that fails. It then runs
 * the named project operation once per task and marks a task's files complete when the status
 * handler reports success. Last it refreshes the project, and when the refresh ran it publishes
 * view events on the application dispatcher.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.TranslationStudio.Common;
using TaskStatus = Garletor.ProjectApi.TaskStatus;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{

	public class CompleteTaskWorker: ICompleteTaskWorker
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IMessageService _messageService;
		private readonly IEditorService _editorService;
		private readonly ILogger _logger;
		private readonly IBcmConverter _bcmConverter;
		private readonly IFile _fileWrapper;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IStudioWindow _studioWindow;
		private readonly ITaskManagementService _taskManagementService;
		private readonly ICompleteTaskActionStatusHandler _statusHandler;
		private readonly ILanguageCloudTaskHelper _languageCloudTaskHelper;
		private readonly ICompleteTaskUserInput _completeTaskUserInput;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IApplicationDispatcher _applicationDispatcher;
		private readonly IUploadBcmFileHandlerBuilder _uploadBcmFileHandlerBuilder;

	public CompleteTaskWorker(
		IEventAggregator eventAggregator,
		ILanguageCloudService languageCloudService,
		IMessageService messageService,
		IEditorService editorService,
		IBcmConverter bcmConverter,
		IFile fileWrapper,
		IApiClientBuilder apiClientBuilder,
		IStudioWindow studioWindow,
		ILoggerFactory loggerFactory,
		ITaskManagementService taskManagementService,
		ICompleteTaskActionStatusHandler statusHandler,
		ILanguageCloudTaskHelper languageCloudTaskHelper,
		ICompleteTaskUserInput completeTaskUserInput,
		IProjectManagementService projectManagementService,
		IApplicationDispatcher applicationDispatcher,
		IUploadBcmFileHandlerBuilder uploadBcmFileHandlerBuilder)
	{
		_eventAggregator = eventAggregator;
		_languageCloudService = languageCloudService;
		_messageService = messageService;
		_editorService = editorService;
		_bcmConverter = bcmConverter;
		_fileWrapper = fileWrapper;
		_apiClientBuilder = apiClientBuilder;
		_studioWindow = studioWindow;
		_taskManagementService = taskManagementService;
		_statusHandler = statusHandler;
		_languageCloudTaskHelper = languageCloudTaskHelper;
		_completeTaskUserInput = completeTaskUserInput;
		_projectManagementService = projectManagementService;
		_applicationDispatcher = applicationDispatcher;
		_uploadBcmFileHandlerBuilder = uploadBcmFileHandlerBuilder;
		_logger = loggerFactory.CreateLogger<CompleteTaskWorker>();
	}

	public async Task ExecuteAsync(IProject project, IManualTask[] tasks, IProjectFile[] files)
	{
		// Any task not in Accepted status stops the whole batch before the cloud is contacted.
		if (tasks.Any(task => task.Status != TaskStatus.Accepted)) //check if all tasks are in accepted status
		{
			_messageService.ShowInformation(StringResources.CompleteTaskOperation_NotAccepted);
			return;
		}

		// Only the first file of each task is checked for a local copy. A task with no files counts
		// as not downloaded.
		IManualTask taskWithFileNotDownloaded = tasks.FirstOrDefault(task =>
			!_fileWrapper.Exists(task.Files.FirstOrDefault()?.ProjectFile.LocalFilePath) && task.Status == TaskStatus.Accepted);
		if (taskWithFileNotDownloaded != null)
		{
			_messageService.ShowInformation(StringResources.CompleteTaskOperation_AcceptedNotDownloadedTasks);
			return;
		}

		// The login may show a dialog. If it does not end logged in, the command stops and this
		// method shows no message.
		bool isLoggedIn =
			_languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true });
		if (!isLoggedIn)
		{
			return;
		}

		// A true result means some editor document could not be closed, so completing is
		// abandoned.
		if (AreFilesOpenedInEditor(tasks))
		{
			return;
		}

		// The client is scoped to the project's account, and a null client ends the command.
		IStudioBFFService studioBFFService =
			_apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);
		if (studioBFFService == null)
		{
			return;
		}

		var userChoices = new SelectedOutcome();

		// Input is collected once, from the first task, and the same choices apply to every task
		// in the batch.
		bool continueAction= await _completeTaskUserInput.CollectInputAsync(studioBFFService, tasks[0], userChoices);
		if (!continueAction)
		{
			return;
		}
		
		// One upload handler is built for the whole batch and passed to each operation.
		IUploadBcmFileHandler uploadBcmFileHandler = _uploadBcmFileHandlerBuilder.GetUploadBcmFileHandler(studioBFFService, project, _logger);
		foreach (IManualTask task in tasks)
		{
			var notificationGuid = Guid.NewGuid();
			// The task Guid is converted to the cloud's id form before lookup. A null result,
			// already reported to the user by the helper, ends the loop and skips the project
			// refresh below, even if earlier tasks were completed.
			var taskDetailsAsync = await _languageCloudTaskHelper.RetrieveTaskDetailsAsync(GuidToMongoIdConverter.ConvertToMongoId(task.Id),
				studioBFFService, _logger);
			if (taskDetailsAsync == null)
			{
				return;
			}

			_statusHandler.HandleStartNotification(notificationGuid, taskDetailsAsync, project.Guid);
			
			// The operation is found by name and takes its arguments by position, so the array
			// order must match what that operation reads.
			var completeTaskOperationResult = await project.ExecuteOperationAsync("CompleteTaskFileInLanguageCloudOperation",
				new object[] { studioBFFService, _bcmConverter, _taskManagementService, task, userChoices, uploadBcmFileHandler}
				);
			bool success = _statusHandler.HandleFinishedNotifications(completeTaskOperationResult);
			// Files are marked complete only on success. A failed task leaves its files unchanged
			// and the loop goes on.
			if(success) {
				foreach (IManualTaskFile taskFile in task.Files)
				{
					taskFile.Complete();
				}
			}
		}
		
		var operationResult = await _projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(project, "SyncCloudProjectOperation");
		// Events are published only when the refresh reports that it actually ran.
		if (operationResult.Result is RefreshOperationsResult refreshResult && refreshResult.WasPerformed)
		{

			// The work is queued on the application dispatcher instead of running inline, so
			// ExecuteAsync may return before the events, the save and the selection change happen.
			_applicationDispatcher.BeginInvoke(() =>
			{
				_logger.LogDebug("Sync success. Publish events");
				_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
				_eventAggregator.Publish(new ProjectFilesUpdatedEvent(project.Guid));
				if (AreAnyManualTasksCompleted(project, tasks))
				{
					project.Save();
					_eventAggregator.Publish(new FilesListSelectedFilesChangedEvent(files));
					_eventAggregator.Publish(new SelectedFilesChangedEvent(project.Guid, files.ToList(), false));
				}

			});
		}
	}

	/// <summary>
	/// Closes, without saving, any translatable editor document that lists the first file of a
	/// task. Returns true as soon as one close call reports false. Returns false when all succeed
	/// or when an exception is logged.
	/// </summary>
	private bool AreFilesOpenedInEditor(IManualTask[] manualTasks)
	{
		IView initialView = _studioWindow.ActiveView;

		var projectFiles = new List<IProjectFile>();

		foreach (IManualTask manualTask in manualTasks)
		{
			if (manualTask.Files.Any())
			{
				projectFiles.Add(manualTask.Files.FirstOrDefault()?.ProjectFile);
			}
		}

		try
		{

			foreach (IProjectFile projectFile in projectFiles)
			{
				var force = _editorService.CloseAllDocuments(delegate (IDocument document)
				{
					if (document is ITranslatableDocument translatableDocument)
					{
						if (translatableDocument.Descriptor.FilePaths.Contains(projectFile.LocalFilePath))
						{
							return true;
						}
					}

					return false;
				}, autoSave: false);
				if (!force)
				{
					return true;
				}
			}
		}
		catch (Exception e)
		{
			_logger.LogError(e, e.Message);
		}
		finally
		{
			// Restores the view that was active before closing, unless it is no longer available
			// or enabled, or it is the editor view itself.
			if (initialView.Available && initialView.Enabled && initialView != _studioWindow.Views["EditorView"])
			{
				_studioWindow.ActiveView = initialView;
			}
		}

		return false;
	}

	/// <summary>
	/// Takes the assignee of the first task as the current user and checks all the project's manual
	/// tasks for that user. If that user has one Accepted and one Completed task, the result is
	/// true. A missing task list or assignee gives false.
	/// </summary>
	protected virtual bool AreAnyManualTasksCompleted(IProject project, IManualTask[] tasks)
	{
		if (tasks == null || tasks.Length == 0)
		{
			return false;
		}

		var currentUserId = tasks[0].AssignedTo?.UserId;
		if (string.IsNullOrEmpty(currentUserId))
		{
			return false;
		}

		IManualTask[] completedTasks = project.ManualTasks
			.Where(t => t.AssignedTo?.UserId == currentUserId)
			.ToArray();

		if (completedTasks.Length == 0)
		{
			return false;
		}

		return completedTasks.Any(t => t.Status == TaskStatus.Completed);
	}
}
}
