/*
 * Shows failure notifications, with the cloud error, when a file preview or the list of task types
 * cannot be obtained.
 */
using System;
using Garletor.BestMatchService.Common;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public interface ITranslatableTasksHandlerNotifier
    {
        void ShowShowFilePreviewFailedNotification(Guid notificationId, CloudError cloudError, string fileName);
        void ShowGetTaskTypesFailedNotification(Guid notificationId, CloudError cloudError);
    }
}
