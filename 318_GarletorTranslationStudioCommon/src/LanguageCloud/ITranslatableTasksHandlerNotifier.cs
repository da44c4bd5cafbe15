/*
 * Contract for failure notifications from file preview and task type lookup.
 */
using Garletor.BestMatchService.Common;
using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public interface ITranslatableTasksHandlerNotifier
	{
		void ShowShowFilePreviewFailedNotification(Guid notificationId, CloudError cloudError, string fileName);
		void ShowGetTaskTypesFailedNotification(Guid notificationId, CloudError cloudError);
	}
}
