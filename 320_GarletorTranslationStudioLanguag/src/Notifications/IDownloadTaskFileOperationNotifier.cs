/*
 * Notification contract for task-file downloads. It covers progress, success, failure,
 * unauthorized access, cloud errors and overlong Windows paths. There are per-file variants keyed
 * by task id and language, and merged-file variants keyed by task id alone.
 */
using Garletor.BestMatchService.Common;
using Garletor.ProjectApi;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	public interface IDownloadTaskFileOperationNotifier
	{
		void ShowDownloadFailedNotification(string fileName, Guid taskId, string language);
		void ShowDownloadInProgressNotification(string fileName, Guid taskId, string targetLanguage, string taskName);
		/// <summary>
		/// One overload takes only the accept flag, the other adds file, task and language details.
		/// </summary>
		void ShowErrorNotification(bool triedToAccept);
		void ShowErrorNotification(string fileName, bool triedToAccept, Guid taskId, string language);
		void ShowSuccesfulDownloadNotification(string fileName, Guid taskId, string targetLanguage, string translatableFileId, Guid projectId, string taskName);
		void ShowUnauthorizedNotification(string fileName, Guid taskId, string language);
		void ShowDownloadInProgressNotificationMergedFile(Guid taskId);
		void ShowSuccesfulDownloadNotificationMergedFile(Guid taskId, ITranslatableFile[] filesToOpen);
		void ShowCloudErrorNotification(Guid taskId, LanguageCloudExceptionMessage message);
		/// <summary>
		/// Language defaults to empty when the notice concerns no particular target.
		/// </summary>
		void ShowWindowsExceedsMaxPathLengthNotification(IProject project, Guid notificationId, string fileName, string language = "");
	}
}
