/*
 * Shows user notifications across a project download: start, completion, cloud errors, task
 * errors, task generation and lost connection. Most calls take a notification id and a project id.
 */
using System;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IDownloadProjectNotifier
    {
        void ShowDownloadStartNotification(Guid notificationId, string projectName, Guid projectId);

        void ShowDownloadCompleteNotification(Guid notificationId, string projectName, Guid projectGuid);

        void ShowCloudErrorNotification(Guid notificationId, Guid projectId, LanguageCloudExceptionMessage cloudError);

        /// <summary>
        /// Takes the downloaded project model itself rather than ids, to report its tasks with
        /// errors.
        /// </summary>
        void ShowErrorTypeTasksNotifications(ProjectModelDownload project);

        void ShowGeneratingProjectTasksNotification(Guid notificationId, string name, Guid projectId);

        void ShowNoConnectionToDownloadProjectNotification(Guid notificationId, string projectName, Guid projectId);
    }
}
