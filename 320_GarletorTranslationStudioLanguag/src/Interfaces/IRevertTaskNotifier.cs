/*
 * Declares started, completed and failed notifications for reverting a task on a file. Each
 * carries a notification id and the file name, and the failure also carries the cloud error.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IRevertTaskNotifier
    {
        void ShowRevertTaskStartedNotification(Guid notificationId, string fileName);
        void ShowRevertTaskCompletedNotification(Guid notificationId, string fileName);
        void ShowRevertTaskFailedNotification(Guid notificationId, CloudError cloudError, string fileName);
    }
}
