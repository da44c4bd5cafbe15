/*
 * Contract for telling the user that cloud project loading or a project failed.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	public interface IRefreshProjectsNotifier
	{
		void ShowLoadCloudProjectsFailedNotification(Dictionary<string, string> accounts);

		void NotifyErrorOccured(Guid projectGuid, string projectName);
	}
}
