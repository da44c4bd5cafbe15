/*
 * Shows started, completed and failed notifications for reverting a task on a file. Failure
 * notifications carry the cloud error.
 */
using System;
using Garletor.BestMatchService.Common;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public interface IRevertTaskNotifier
    {
        void ShowRevertTaskStartedNotification(Guid notificationId, string fileName);

        void ShowRevertTaskCompletedNotification(Guid notificationId, string fileName);

        void ShowRevertTaskFailedNotification(Guid notificationId, CloudError cloudError, string fileName);
    }
}
