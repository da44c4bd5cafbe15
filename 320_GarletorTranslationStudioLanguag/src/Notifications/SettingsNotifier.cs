using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    /// <summary>
    /// This class defines how to show notifications for saved settings.
    /// </summary>
    public class SettingsNotifier: ISettingsNotifier
    {
        private readonly INotificationShower _notificationShower;

        public SettingsNotifier(INotificationShower notificationShower)
        {
            _notificationShower = notificationShower;
        }

        /// <summary>
        /// Show a notification for an updated file type in a project from the Language Cloud.
        /// </summary>
        /// <param name="projectId">The ID of the project containing the file type setting.</param>
        /// <param name="projectName">Defines the name of the project containing the file type setting.</param>
        public void ShowFileTypeSettingsUpdatedNotification(Guid projectId, string projectName)
        {
            // A fresh Guid is used for every call, so each save is a separate notification and
            // repeated calls do not replace one another.
            var notificationShower = _notificationShower.Create(StringResources.SettingsNotifier_Title, Guid.NewGuid())
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>
                {
                    string.Format(StringResources.SettingsNotifier_Summary,projectName)
                });

            notificationShower
                .WithCollapsibleDetails(new List<string>
                {
                    StringResources.SettingsNotifier_MoreDetails_Line1,
                    string.Format(StringResources.SettingsNotifier_MoreDetails_Line2, projectName),
                    StringResources.SettingsNotifier_MoreDetails_Line3
                })
                .WithClearAction("ProjectSettingsNotificationKey")
                .ShowOneTime("ProjectSettingsNotificationKey",
                    StringResources.SettingsNotificationGroup_Title);
        }
    }
}
