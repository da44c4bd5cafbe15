/*
 * Decides whether cloud task files may go on to open for the current user, and handles sending
 * completed tasks back to the cloud. HandleAvailableTasksAsync uses the manual tasks selector to
 * sort the files' tasks into sets: new, auto-accept, accepted but not downloaded, in progress,
 * other users' and group-accepted. It raises notifications for the tasks the user cannot take,
 * asks in the task action dialog what to do with new ones, then runs the project's
 * DownloadTaskFiles operation. A Preview choice exports the file in the cloud and shows it in a
 * preview window, accepting nothing. Dialogs, events and the preview window run through the
 * application dispatcher, while cloud calls go through the StudioBFF service.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.LanguageCloudTasks;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.Files.Actions;
using Garletor.TranslationStudio.Common.Files.Preview;
using Garletor.TranslationStudio.Common.Files.TaskActionDialog;
using Garletor.TranslationStudio.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Buttons = Garletor.Platform.Interfaces.UI.Buttons;

namespace Garletor.TranslationStudio.Common.Files
{
	public class TranslatableTasksHandler : Interfaces.ITranslatableTasksHandler
	{
		private readonly IStudioBFFService _studioBFFService;
		private readonly ITaskActionDialogWrapper _dialogWrapper;
		private readonly IApiContext _apiContext;
		private readonly IFilesMetadataSettingsManager _filesMetadataSettingsManager;
		private readonly IMessageService _messageService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IManualTasksSelector _manualTasksSelector;
		private readonly ITranslatableHandlerHelper _translatableHandlerHelper;
		private readonly IApplicationDispatcher _applicationDispatcher;
		private readonly IFile _file;
		private readonly IUserSettingsService _userSettingsService;
		private readonly ITranslatableTasksHandlerNotifier _translatableTasksHandlerNotifier;
		private readonly IJobService _jobService;

		public TranslatableTasksHandler(IStudioBFFService studioBFFService,
			ITaskActionDialogWrapper dialogWrapper,
			IApiContext apiContext,
			IEventAggregator eventAggregator,
			IFilesMetadataSettingsManager filesMetadataSettingsManager,
			IMessageService messageService,
			IManualTasksSelector manualTasksSelector,
			ITranslatableHandlerHelper translatableHandlerHelper,
			IApplicationDispatcher applicationDispatcher,
			IFile file,
			IUserSettingsService userSettingsService,
			ITranslatableTasksHandlerNotifier translatableTasksHandlerNotifier,
			IJobService jobService)
		{
			_studioBFFService = studioBFFService;
			_dialogWrapper = dialogWrapper;
			_filesMetadataSettingsManager = filesMetadataSettingsManager;
			_messageService = messageService;
			_apiContext = apiContext;
			_eventAggregator = eventAggregator;
			_manualTasksSelector = manualTasksSelector;
			_translatableHandlerHelper = translatableHandlerHelper;
			_applicationDispatcher = applicationDispatcher;
			_file = file;
			_userSettingsService = userSettingsService;
			_translatableTasksHandlerNotifier = translatableTasksHandlerNotifier;
			_jobService = jobService;
		}

		public async Task<bool> HandleAvailableTasksAsync(ITranslatableFile[] files)
		{
			// The project is read from the first file alone, and everything below treats all the
			// files as belonging to that project.
			var project = files.FirstOrDefault().Project;

			// While a task handle and file download is already running for this project, this
			// returns false at once rather than starting a second pass.
			if (project.IsTaskHandleAndFileDownloadInProgress)
			{
				return false;
			}

			// When signed out, no tasks can be accepted, so files may open only if every one
			// already has an accepted task and a downloaded file. For example, 3 files with 3 such
			// tasks return true, while 2 of 3 show a message and return false.
			if (!_apiContext.HasAccountLoggedIn)
			{
				var existingFileTasks = _manualTasksSelector.TasksAcceptedAndFilesDownloaded(files);

				if (existingFileTasks.Count == files.Length)
				{
					return true;
				}
				else
				{
					_messageService.ShowInformation(StringResources.OpenFilesInEditor_InvalidTaskPermission);
				}

				return false;
			}
	
			var newFileTasks = _manualTasksSelector.GetNewTasks(files, _apiContext.UserId);
			var tasksForAutoAccept = _manualTasksSelector.GetTasksForAutoAccept(newFileTasks, _apiContext.UserId, project);
			var filesDownloaded = _manualTasksSelector.GetAlreadyAcceptedTasksButNoFileDownloaded(files, _apiContext.UserId);

			// Auto-accept tasks are taken out of the new list, so they are not counted twice in
			// availableTasksCount. Only the tasks left over make the dialog appear.
			newFileTasks.RemoveAll(
				task => tasksForAutoAccept.Contains(task));
			int availableTasksCount = newFileTasks.Count + filesDownloaded.Count + tasksForAutoAccept.Count;

			// With nothing to accept or download, the files still open when every file's task is
			// already in progress for this user. Otherwise the checks below run and can block the
			// open.
			if (availableTasksCount == 0)
			{
				var filesInProgress = _manualTasksSelector.GetTasksAlreadyInProgress(files, _apiContext.UserId);

				if (filesInProgress.Count == files.Count())
				{
					return true;
				}
			}

			var otherUsersTasks = _manualTasksSelector.GetOtherUsersTaskFiles(files, _apiContext.UserId);
			var groupTaskFiles = _manualTasksSelector.GetGroupAcceptedTasks(files);

			// A file found in both lists is kept only as group-accepted, so it gets one
			// notification and counts once in notAvailableTasksActionsCount.
			otherUsersTasks.RemoveAll(
				f => groupTaskFiles.Any(g => g.Guid == f.Guid));

			int notAvailableTasksActionsCount = otherUsersTasks.Count + groupTaskFiles.Count;

			if (otherUsersTasks.Count > 0)
			{
				// A single file gets a notification keyed by its own Guid; several files share one
				// notification keyed by the project Guid, with each listed as "name - language".
				Guid notificationId = otherUsersTasks.Count == 1 ? otherUsersTasks.FirstOrDefault().Guid : project.Guid;
				var notificationFiles = otherUsersTasks.Select(f => $"{f.Filename} - {f.Language}").ToList();
				var notificationContent = new List<string> { otherUsersTasks.Count == 1 ?
					string.Format(StringResources.TranslatableTaskHandler_NotificationDescription_SingleFile, files.FirstOrDefault().CurrentFilename) : StringResources.TranslatableTaskHandler_NotificationDescription_MultipleFiles };

				_translatableTasksHandlerNotifier.ShowUnavailableTasksNotification(
					project.Guid, notificationId, StringResources.TranslatableTaskHandler_NotificationTItle, notificationContent, notificationFiles);
			}

			if (groupTaskFiles.Count > 0)
			{
				// Uses the same keying as above: the file Guid for one group-accepted file, the
				// project Guid for several.
				Guid notificationId = groupTaskFiles.Count == 1 ? groupTaskFiles.FirstOrDefault().Guid : project.Guid;
				var notificationFiles = groupTaskFiles.Select(f => $"{f.Filename} - {f.Language}").ToList();
				var notificationContent = new List<string> { groupTaskFiles.Count == 1 ?
					string.Format(StringResources.TranslatableTaskHandler_NotificationDescription_SingleFile_GroupAccept, files.FirstOrDefault().CurrentFilename) : StringResources.TranslatableTaskHandler_NotificationDescription_MultipleFiles_GroupAccept };

				_translatableTasksHandlerNotifier.ShowMultiUserTasksNotification(
					project.Guid, notificationId, StringResources.TranslatableTaskHandler_NotificationTitle_GroupAccept, notificationContent, notificationFiles);
			}

			// Any unavailable task stops the open once the notifications are shown, even if other
			// files had tasks the user could accept.
			if (notAvailableTasksActionsCount > 0)
			{
				return false;
			}

			var selectedAction = TaskAction.Undefined;

			// The dialog is shown only when new tasks remain. Auto-accept and download-only cases
			// go straight to the operation with Undefined as the action.
			if (newFileTasks.Any())
			{
				selectedAction = GetUserInput(files);

				// Preview shows the file but accepts nothing, so it returns false; an Undefined
				// result from the dialog also returns false without running the operation.
				if (selectedAction == TaskAction.Preview)
				{
					await ShowFilePreviewAsync(files.First());
					return false;
				}
				else if (selectedAction == TaskAction.Undefined)
				{
					return false;
				}
			}

			// Arguments are passed by position in an object array, so moving or dropping one
			// changes what the DownloadTaskFiles operation receives.
			var operationParams = new object[] { _studioBFFService,
		                                         newFileTasks.ToArray(),
		                                         tasksForAutoAccept.ToArray(),
		                                         filesDownloaded.ToArray(),
		                                         selectedAction,
		                                         files,
		                                         _filesMetadataSettingsManager };

			IProjectOperationResult operationResult = await project.ExecuteOperationAsync("DownloadTaskFiles", operationParams);
			// Reject gives false even when the operation succeeds; any other action returns the
			// operation's IsSuccesful.
			return selectedAction != TaskAction.Reject && operationResult.IsSuccesful;
		}

		/// <summary>
		/// Returns true when the request is dealt with here: refused for lack of permission,
		/// declined by the user, or sent as a revert. Returns false when no task is complete or the
		/// project does not allow the revert operation.
		/// </summary>
		public async Task<bool> HandledAsLCRevertCompletedTaskAsync(IProject project, IManualTaskFile[] tasks)
		{
			// Null entries are ignored, and without at least one complete task there is nothing to
			// revert.
			if (!tasks.Any(t => t is not null && t.IsComplete))
			{
				return false;
			}

			// A missing revert permission shows a notification and counts as handled, so no
			// question is asked and no revert is sent.
			if (await HandleAccountPermissionsAsync(project.Guid, tasks))
			{
				return true;
			}

			if (project.AllowsOperation("RevertTaskInLanguageCloudOperation"))
			{
				// The wording follows the count of all tasks passed in, including null or
				// incomplete ones that will not be sent.
				var message = tasks.Count() == 1 ? StringResources.RevertCompletedTaskQuestion : StringResources.RevertMultipleCompletedTasksQuestion;
				var questionMessage = _messageService.AskYesNoQuestion(message);

				// Answering No still returns true, so the request counts as handled even though
				// nothing is reverted.
				if (questionMessage == Buttons.No)
				{
					return true;
				}

				// Only the non-null, complete tasks are passed to the operation.
				var revertCompletedTasksResult = await project.ExecuteOperationAsync("RevertTaskInLanguageCloudOperation", new object[] { _studioBFFService, tasks.Where(t => t is not null && t.IsComplete).ToArray() });

				if (revertCompletedTasksResult.IsSuccesful)
				{
					// The sync event is published through the dispatcher only after a successful
					// revert. A failed revert publishes nothing but still returns true.
					_applicationDispatcher.BeginInvoke(() =>
					{
						_eventAggregator.Publish(new SyncCloudProjectEvent(project));
					});
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true after showing a notification when the helper reports that task revert is
		/// not allowed; a true result tells the caller to stop.
		/// </summary>
		private async Task<bool> HandleAccountPermissionsAsync(Guid projectGuid, IManualTaskFile[] tasks)
		{
			if (!await _translatableHandlerHelper.GetAllowTaskRevert())
			{
				string taskTemplateName = string.Empty;
				// The template name is read only for a single task, whose Task is cast to
				// ICloudManualTask, and it fills both placeholders of the single-task message.
				if (tasks.Length == 1)
				{ 
					var cloudTask = tasks.First().Task as ICloudManualTask;
					taskTemplateName = cloudTask.CloudTemplate.Name;
				}

				string notificationTitle = tasks.Length == 1 ? StringResources.RevertCompletedTaskNoPermissions_NotificationTitle
					: StringResources.RevertCompletedMultipleTasksNoPermissions_NotificationTitle;
				var notificationContent = new List<string>
				{
					tasks.Length == 1 ? string.Format(StringResources.RevertCompletedTaskNoPermissions_NotificationDetails, taskTemplateName, taskTemplateName)
					: StringResources.RevertCompletedMultipleTasksNoPermissions_NotificationDetails
				};

				// The project Guid is passed both as the project and as the notification id, so
				// repeated refusals on one project share a single notification key.
				_translatableTasksHandlerNotifier.ShowTaskCompletedNotification(
					projectGuid, projectGuid, notificationTitle, notificationContent);

				return true;
			}

			return false;
		}

		private TaskAction GetUserInput(ITranslatableFile[] files)
		{
			// Invoke is used rather than BeginInvoke because SelectedAction is read right after
			// this call and needs the dialog to have already run.
			_applicationDispatcher.Invoke(() =>
			{
				string filename = string.Empty;
				bool isSingleFile = false;

				// Only a single file passes its name and turns Preview on. For several files the
				// name stays empty, and the wrapper then shows its general message.
				if (files.Length == 1)
				{
					filename = files[0].Filename;
					isSingleFile = true;
				}

				_dialogWrapper.ShowDialog(filename, isSingleFile);
			});

			return _dialogWrapper.SelectedAction;
		}

		/// <summary>
		/// Exports the file in the cloud, polls about once a second until the export completes,
		/// downloads it to a temp file and shows it in a preview dialog. An export that fails or is
		/// skipped ends the preview with no file.
		/// </summary>
		private async Task ShowFilePreviewAsync(ITranslatableFile file)
		{
			// The file Guid keys the in-progress notification, so the same id can remove it once
			// the preview window opens.
			var notificationID = file.Guid;

			_translatableTasksHandlerNotifier.ShowFilePreviewInProgressNotification(
				file.Project.Guid, notificationID, StringResources.FilePreview_NotificationTitle, new List<string> { StringResources.FilePreview_NotificationDescription });

			// One file is sent for export, so only the first item of each response is read.
			var exportTaskResponse = await _studioBFFService.CreateAutomaticTaskAsync("export", new NewAutomaticTasksRequest
			{
				FilesForTasks = [file.Guid.ToString()],
				ProjectId = file.Project.Guid.ToString()
			});

			TaskStatusesResponse monitorTaskResponse = await _studioBFFService.MonitorTasksAsync("export", [exportTaskResponse.Items.FirstOrDefault().ExportTaskId]);

			if (monitorTaskResponse.Items.FirstOrDefault().Status != Garletor.ApiClientSdk.StudioBFF.Models.TaskStatus.Completed)
			{
				// Loops with no timeout and stops on Completed, or on Failed or Skipped, which end the
				// preview with no file.
				while (monitorTaskResponse.Items.FirstOrDefault().Status != Garletor.ApiClientSdk.StudioBFF.Models.TaskStatus.Completed)
				{
					if (monitorTaskResponse.Items.FirstOrDefault().Status is Garletor.ApiClientSdk.StudioBFF.Models.TaskStatus.Failed or Garletor.ApiClientSdk.StudioBFF.Models.TaskStatus.Skipped)
					{
						return;
					}
					// A fresh status is fetched before the one-second wait, so each loop check
					// acts on the newest status.
					monitorTaskResponse = await _studioBFFService.MonitorTasksAsync("export", [exportTaskResponse.Items.FirstOrDefault().ExportTaskId]);
					await Task.Delay(1000).ConfigureAwait(false);
				}
			}

			var report = await _studioBFFService.DownloadFileAsync(monitorTaskResponse.Items.FirstOrDefault().FileDownloadId);

			// The bytes go to the temp folder under the file name plus .sdlxliff, so report.docx
			// becomes report.docx.sdlxliff.
			var filePath = Path.Combine(Path.GetTempPath(), file.Filename + ".sdlxliff");

			_file.WriteAllBytes(filePath, report);

			_applicationDispatcher.BeginInvoke(() =>
			{
				// A new filter manager is built from the user settings and filled with the
				// project's file type definitions, which lets the preview read the downloaded file
				// with the project's file types.
				FilterManager filterManager = new FilterManager() { SettingsBundle = _userSettingsService.UserSettings };

				foreach (var fileTypeDefinition in file.Project.FileTypeConfiguration.FilterManager.FileTypeDefinitions)
				{
					filterManager.AddFileTypeDefinition(fileTypeDefinition);
				}

				FilePreviewDialog _dialog = new FilePreviewDialog(_messageService, _jobService, _userSettingsService) { FileTypeManager = filterManager, PreviewFilePath = filePath };

				Language previewLanguage = file.Project.SourceLanguage;

				// The in-progress notification is removed only when the preview refreshes; on
				// failure the dialog is closed and the notification is left in place.
				if (_dialog.RefreshPreview(previewLanguage))
				{
					_dialog.BringToFront();
					_dialog.Show();

					this._eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent("LCTaskNotificationGroup", notificationID));
				}
				else
				{
					_dialog.Close();
				}

				// The temp file is deleted after either branch, once the preview has been built
				// from it.
				_file.Delete(filePath);
			});
		}
	}
}
