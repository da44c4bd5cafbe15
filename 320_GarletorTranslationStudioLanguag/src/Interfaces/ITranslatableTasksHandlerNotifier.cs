/*
 * Declares failure notifications for file preview and for loading task types, each with a
 * notification id and the cloud error.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ITranslatableTasksHandlerNotifier
    {
        void ShowShowFilePreviewFailedNotification(Guid notificationId, CloudError cloudError, string fileName);
        void ShowGetTaskTypesFailedNotification(Guid notificationId, CloudError cloudError);
    }
}
