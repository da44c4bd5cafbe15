/*
 * Contract for revert-task notifications; failures are reported from a CloudError, not an
 * Exception.
 */
using Garletor.BestMatchService.Common;
using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public interface IRevertTaskNotifier : INotificationTracker
	{
		void ShowRevertTaskStartedNotification(Guid notificationId, string projectName);
		void ShowRevertTaskCompletedNotification(Guid notificationId, string projectName);
		void ShowRevertTaskFailedNotification(Guid notificationId, CloudError cloudError, string taskFileName);
	}
}
