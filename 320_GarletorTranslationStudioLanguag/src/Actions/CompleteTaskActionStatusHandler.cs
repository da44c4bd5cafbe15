/*
 * Reports the progress and outcome of completing a cloud task through notifications in the
 * "LCTaskNotificationGroup" group. HandleStartNotification must be called first: it stores the
 * notification Guid, task details and project id that every later notification reuses.
 * HandleFinishedNotifications then reads an operation result. An exception, a task state response
 * or a string becomes an error notification and false; otherwise a completion notification with a
 * link command is shown and true returned. All notifications are created under the same Guid as
 * the start notification.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ExceptionParsers;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    public class CompleteTaskActionStatusHandler : ICompleteTaskActionStatusHandler
    {
        /// <summary>
        /// Shared by every notification of one task run; set in HandleStartNotification.
        /// </summary>
        private Guid _notificationGuid;
        private TaskDetailsResponse _taskDetails;
        /// <summary>
        /// For a task named Review on file a.docx this becomes "Review: a.docx", which fills the
        /// title templates.
        /// </summary>
        private string _taskDisplayName;
        private Guid _projectId;

        private readonly INotificationShower _notificationShower;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly ICloudExceptionParser _cloudExceptionParser;

        public CompleteTaskActionStatusHandler(INotificationShower notificationShower, IMessageService messageService, IEventAggregator eventAggregator, ILoggerFactory loggerFactory, ILanguageCloudUriHelper uriHelper)
        {
            _notificationShower = notificationShower;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _uriHelper = uriHelper;
            // The parser gets a logger categorized under this handler's type.
            _cloudExceptionParser = new CloudExceptionParser(loggerFactory.CreateLogger<CompleteTaskActionStatusHandler>());
        }

        public void HandleStartNotification(Guid notificationGuid, TaskDetailsResponse taskDetails, Guid projectId)
        {
            _notificationGuid = notificationGuid;
            _taskDetails = taskDetails;
            _taskDisplayName = _taskDetails.Name + ": " + _taskDetails.FileName;
            _projectId = projectId;
            NotifyProcessingStarted();
        }

        public bool HandleFinishedNotifications(IProjectOperationResult projectOperationResult)
        {
            // A null result skips all error checks and is reported as completed.
            if (projectOperationResult != null)
            {
                //operation completed with an error
                if (!projectOperationResult.IsSuccesful)
                {
                    // The parser maps the exception to a message; when it returns null the generic
                    // failure text is used instead.
                    if (projectOperationResult.Result is Exception)
                    {
                        var exception = (Exception)projectOperationResult.Result;
                        var parseError = _cloudExceptionParser.GetError(exception);
                        var errorMessage = parseError == null ? StringResources.CompleteTaskOperation_Failed : parseError.Message;
                        NotifyWithDetailsErrorOccurred(errorMessage);
                        return false;
                    }

                    if (projectOperationResult.Result is TaskStateResponse)
                    {
                        var taskState = (TaskStateResponse)projectOperationResult.Result;
                        // The task state's reason is converted into an exception built around the
                        // task state id, so the same parser produces the message as for thrown
                        // errors.
                        var customReasonException = new CustomReasonException(taskState.Id);
                        var customException = customReasonException.ConvertToCustomException(taskState.Reason);
                        var parseError = _cloudExceptionParser.GetError(customException);
                        var errorMessage = parseError == null ? StringResources.CompleteTaskOperation_Failed : parseError.Message;
                        NotifyWithDetailsErrorOccurred(errorMessage);
                        return false;
                    }

                    if (projectOperationResult.Result is String)
                    {
                        var message = (string)projectOperationResult.Result;
                        // This notification carries no details; the message itself is shown in a
                        // separate information box titled with the complete-task text.
                        NotifyWithNoDetailsErrorOccurred();
                        _messageService.ShowInformation(message, StringResources.CompleteTask);
                        return false;
                    }
                }
            }

            NotifyProcessingCompleted();
            return true;
        }

        private void NotifyWithNoDetailsErrorOccurred()
        {
            // Gets a clear action but no details list, unlike the other error notification.
            _notificationShower.Create(string.Format(StringResources.CompleteTaskError_Title, _taskDisplayName), _notificationGuid)
                   .WithOwner(_projectId)
                   .WithClearAction("LCTaskNotificationGroup")
                   .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        private void NotifyWithDetailsErrorOccurred(string message)
        {
            var details = new List<string>()
            {
                message
            };
            _notificationShower.Create(string.Format(StringResources.CompleteTaskError_Title, _taskDisplayName), _notificationGuid)
                    .WithOwner(_projectId)
                    .WithAlwaysVisibleDetails(details)
                    .WithClearAction("LCTaskNotificationGroup")
                    .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        private void NotifyProcessingStarted()
        {
            var notificationDescription = new List<string>()
            {
                StringResources.UploadNotificationDescription
            };

            // No clear action is attached while the upload is in progress; the finished and error
            // notifications add one.
            _notificationShower.Create(string.Format(StringResources.UploadNotificationTitle, _taskDisplayName), _notificationGuid)
                .WithOwner(_projectId)
                .WithAlwaysVisibleDetails(notificationDescription)
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        private void NotifyProcessingCompleted()
        {
            // Reads _taskDetails, so HandleStartNotification must have run earlier or this throws.
            var taskId = _taskDetails.Id;
            var notificationDescription = new List<string>()
            {
                StringResources.UploadFinishedNotificationDesciption
            };
            // The link command is built with the group name, notification Guid and task id, and
            // starts processes through a new ProcessStarter.
            var command = new OpenTaskInLanguageCloudCommand("LCTaskNotificationGroup", _notificationGuid, taskId, _eventAggregator, _uriHelper, new ProcessStarter());
            _notificationShower.Create(string.Format(StringResources.UploadFinishedNotificationTitle, _taskDisplayName), _notificationGuid)
                .WithOwner(_projectId)
                .WithAlwaysVisibleDetails(notificationDescription)
                .WithClearAction("LCTaskNotificationGroup")
                .WithLinkAction(command)
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }
    }
}
