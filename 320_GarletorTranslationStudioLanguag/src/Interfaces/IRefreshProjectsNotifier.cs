/*
 * Declares notifications for a project that failed to refresh and for cloud projects that failed
 * to load.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IRefreshProjectsNotifier
    {
        void NotifyErrorOccured(Guid projectGuid, string projectName);
        void ShowLoadCloudProjectsFailedNotification(Dictionary<string, string> accounts);
    }
}
