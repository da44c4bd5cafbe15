/*
 * Handles notifications for completing tasks: one when the action starts, keyed by notification
 * id, task details and project id, and one when it finishes, returning a boolean.
 */
using System;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICompleteTaskActionStatusHandler
    {
        bool HandleFinishedNotifications(IProjectOperationResult projectOperationResult);

        void HandleStartNotification(Guid notificationGuid, TaskDetailsResponse taskDetails, Guid projectId);
    }
}
