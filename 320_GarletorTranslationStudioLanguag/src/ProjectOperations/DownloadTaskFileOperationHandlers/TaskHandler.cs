/*
 * Changes the state of manual cloud tasks through the StudioBFF service and reports per-task
 * failures as notifications. HandleTaskStatusesAsync issues two batch requests at once: one
 * accepts the auto-accept tasks, and the other applies the user's accept or reject choice to the
 * remaining tasks. It returns the tasks each request accepted. A successful accept updates the
 * local task status, a successful reject removes the task and its file from the local project, and
 * a failed change is parsed into an error and shown as a cloud error notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Common.Files.TaskActionDialog;
using Garletor.TranslationStudio.LanguageCloud.ExceptionParsers;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using StudioTaskState = Garletor.ApiClientSdk.StudioBFF.Models.TaskState;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers
{
    public class TaskHandler : ITaskHandler
    {
        private readonly ILogger<TaskHandler> _logger;
        private readonly IDownloadTaskFileOperationNotifier _notifier;
        private readonly IEventAggregator _eventAggregator;

        public TaskHandler(ILogger<TaskHandler> logger, IDownloadTaskFileOperationNotifier downloadTaskFileOperationNotifier, IEventAggregator eventAggregator)
        {
            _logger = logger;
            _notifier = downloadTaskFileOperationNotifier;
            _eventAggregator = eventAggregator;
        }

        public async Task<(List<IManualTask> TasksAccepted, List<IManualTask> TasksToDownload)> HandleTaskStatusesAsync(
            IStudioBFFService studioBFFService, IManualTask[] tasksToAcceptOrReject, IManualTask[] tasksToAutoAccept, TaskAction taskAction, ITranslatableFile[] files)
        {
            // Both requests are started before either is awaited, so the two batches run
            // concurrently.
            var autoAcceptingTask = AutoAcceptTasksAsync(tasksToAutoAccept, studioBFFService);

            var handlingTask = HandleRemainingTasksAccordingToUserInputAsync(files, tasksToAcceptOrReject, taskAction, studioBFFService);

            // WhenAll returns results in argument order, so index 0 holds the auto-accepted tasks
            // and index 1 the tasks accepted from user input. If either call faults, the await
            // rethrows and no tuple is returned.
            var results = await Task.WhenAll(autoAcceptingTask, handlingTask);

            return (results[0], results[1]);
        }

        /// <summary>
        /// Concatenates new, auto-accept and accepted tasks in that order, skipping null or empty
        /// arrays. There is no deduplication, so a task present in two arrays appears twice.
        /// </summary>
        public List<IManualTask> GetTasksForDownload(IManualTask[] newManualTasks, IManualTask[] tasksToAutoAccept, IManualTask[] tasksAccepted)
        {
            List<IManualTask> accepted = new List<IManualTask>();
            if (newManualTasks != null && newManualTasks.Length > 0)
            {
                accepted.AddRange(newManualTasks);
            }
            if (tasksToAutoAccept != null && tasksToAutoAccept.Length > 0)
            {
                accepted.AddRange(tasksToAutoAccept);
            }
            if (tasksAccepted != null && tasksAccepted.Length > 0)
            {
                accepted.AddRange(tasksAccepted);
            }

            return accepted;
        }

        private async Task<List<IManualTask>> HandleRemainingTasksAccordingToUserInputAsync(ITranslatableFile[] files, IManualTask[] tasks, TaskAction selectedAction, IStudioBFFService studioBFFService)
        {
            List<IManualTask> acceptedTasks = new List<IManualTask>();
            // With no tasks, no request is sent and no sync event is published.
            if (tasks == null || tasks.Length == 0){
                return acceptedTasks;
            }

            // Only Accept and Reject set a state; any other action sends the request with the
            // default TaskState.
            var request = new ChangeTaskStateRequest();
            if (selectedAction == TaskAction.Accept)
            {
                request.TaskState = StudioTaskState.Accepted;
            }

            if (selectedAction == TaskAction.Reject)
            {
                request.TaskState = StudioTaskState.Rejected;
            }

            request.TaskIds = tasks.Select(t => t.Id.ToString()).ToList();
            
            var response = await studioBFFService.ChangeTasksStateAsync(request).ConfigureAwait(false);

            foreach (var result in response.Items)
            {
                // Response items are matched to tasks by the task Id string. Items with no
                // matching task, or whose task has no first file with a ProjectFile, are skipped
                // without logging.
                var task = tasks.FirstOrDefault(t => t.Id.ToString().Equals(result.Id));
                var taskFile = task?.Files?.FirstOrDefault()?.ProjectFile;

                if (task != null && taskFile != null)
                {
                    if (result.Succeded)
                    {
                        if (selectedAction == TaskAction.Accept)
                        {
                            // Changing status will refresh and download the file automatically once it is synced and background tasks are finished
                            task.UpdateTaskStatus(Garletor.ProjectApi.TaskStatus.Accepted);
                            acceptedTasks.Add(task);
                        }
                        else
                        {
                            // The rejected task's file is looked up by Guid among the files passed
                            // in; if it is not among them, nothing is removed locally.
                            var translatableFile = files.FirstOrDefault(file => file.Guid.Equals(taskFile.Guid));
                            
                            translatableFile?.Project.RemoveManualTask(task as IManualCollaborativeTask);
                            translatableFile?.RemoveFromProject(true);
                        }
                    }
                    else
                    {
                        // translation approval doesn't have a file, so we take the target language of the first language direction.
                        var targetLanguage = taskFile is LanguageFile languageFile ?
                            languageFile.Language.IsoAbbreviation :
                            task.LanguageDirections.FirstOrDefault()?.LanguageDirection.TargetLanguage.IsoAbbreviation;

                        // Guid.Parse throws FormatException if the task Id's string form is not a
                        // GUID.
                        var taskGuid = Guid.Parse(task.Id.ToString());

                        // The error is extracted by converting the service's reason text into a
                        // custom exception and passing it through the cloud parser. The validation
                        // parser is given the file name and the selected action.
                        var executionExceptionParser = new CloudExceptionParser(_logger, new TaskHandlerValidationExceptionParser(taskFile.Filename, selectedAction));
                        var customReasonException = new CustomReasonException(result.Id);
                        var error = executionExceptionParser.GetError(customReasonException.ConvertToCustomException(result.Reason));

                        // A null error means the parser produced nothing to show, so that failure
                        // is not notified.
                        if (error != null)
                        {
                            var notificationMessage = TaskHandlerMessageFormatter.GetMessage(error, selectedAction, taskFile.Filename, targetLanguage);
                            _notifier.ShowCloudErrorNotification(taskGuid, task.Project.Guid, notificationMessage);
                        }
                    }
                }
            }
           
            // After a reject, one sync event is published for the first task's project, whatever
            // the per-task outcomes were. This is only reached with a non-empty array, so tasks[0]
            // exists.
            if (selectedAction == TaskAction.Reject)
            {
                _eventAggregator.Publish(new SyncCloudProjectEvent(tasks[0].Project));
            }

            return acceptedTasks;
        }
        
        private async Task<List<IManualTask>> AutoAcceptTasksAsync(IManualTask[] tasksToAutoAccept, IStudioBFFService studioBFFService)
        {
            List<IManualTask> acceptedTasks = new List<IManualTask>();
            if (tasksToAutoAccept == null || tasksToAutoAccept.Length == 0){
                return acceptedTasks;
            }            
            
            var request = new ChangeTaskStateRequest()
            {
                TaskState = StudioTaskState.Accepted,
                TaskIds = tasksToAutoAccept.Select(t => t.Id.ToString()).ToList()
            };
            
             var response = await studioBFFService.ChangeTasksStateAsync(request).ConfigureAwait(false);

                foreach (var result in response.Items)
                {
                    var task = tasksToAutoAccept.FirstOrDefault(mtask => mtask.Id.ToString().Equals(result.Id));
                    // Unlike the user-input path, a response id with no matching task is logged as
                    // a warning.
                    if (task == null)
                    {
                        _logger.LogWarning("Task with id {0} not found in the list of tasks to auto accept.", result.Id);
                    }
                    else if (result.Succeded)
                    {
                        task.UpdateTaskStatus(Garletor.ProjectApi.TaskStatus.Accepted);
                        acceptedTasks.Add(task);
                    }
                    else
                    {
                        // Here there are no null checks, so a task with no files, or no language
                        // direction when its file is not a LanguageFile, throws.
                        var taskFile = task.Files.FirstOrDefault().ProjectFile;
                        //due to the translation approval task lack of file, work around condition was added to verify the task type 
                        var targetLanguage = taskFile is LanguageFile
                            ? (taskFile as LanguageFile).Language.IsoAbbreviation
                            : task.LanguageDirections.FirstOrDefault().LanguageDirection.TargetLanguage.IsoAbbreviation;

                        // The validation parser receives the task name, and the action is always
                        // Accept.
                        var executionExceptionParser = new CloudExceptionParser(_logger, new TaskHandlerValidationExceptionParser(task.Name, TaskAction.Accept));
                        var customReasonException = new CustomReasonException(result.Id);
                        var error = executionExceptionParser.GetError(customReasonException.ConvertToCustomException(result.Reason));

                        if (error != null)
                        {
                            var notificationMessage = TaskHandlerMessageFormatter.GetMessage(error, TaskAction.Accept, taskFile.Filename, targetLanguage);
                            // This notification is keyed by the file's Guid, whereas the
                            // user-input path uses the task's Guid.
                            _notifier.ShowCloudErrorNotification(taskFile.Guid, task.Project.Guid, notificationMessage);
                        }
                    }
                }
            
            return acceptedTasks;
        }
    }
}
