/*
 * Contract for showing project-level and file-level progress notifications of target file
 * generation, keyed by a caller-chosen id. Clearing by id comes from INotificationTracker.
 */
using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public interface IGenerateTargetFileLCNotifier : INotificationTracker
	{
		void ShowProjectStartedNotification(Guid notificationId, string projectName);
		void ShowProjectInProgressNotification(Guid notificationId, string projectName);
		void ShowProjectCompletedNotification(Guid notificationId, string projectName, string path);
		void ShowProjectFailedNotification(Guid notificationId, string projectName, Exception exception);
		void ShowProjectUnauthorizedNotification(Guid notificationId, string projectName);

		/// <summary>
		/// The file-level methods mirror the project-level ones except that there is no
		/// unauthorized case.
		/// </summary>
		void ShowFileStartedNotification(Guid notificationId, string fileName);
		void ShowFileInProgressNotification(Guid notificationId, string fileName);
		void ShowFileCompletedNotification(Guid notificationId, string fileName, string path);
		/// <summary>
		/// Needs both names, since the failure text names the project and the file.
		/// </summary>
		void ShowFileFailedNotification(Guid notificationId, string projectName,string fileName, Exception exception);
	}
}
