using System;
using System.Windows;
using Garletor.Desktop.IntegrationApi.Notifications;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.SourceEditor;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    /// <summary>
    /// Tells the user that a downloaded file's path would go over the Windows maximum path length.
    /// </summary>
    public interface IDownloadFileOperationNotifier
    {
        void ShowWindowsExceedsMaxPathLengthNotification(IProject project, Guid notificationId, string fileName);
    }
}
