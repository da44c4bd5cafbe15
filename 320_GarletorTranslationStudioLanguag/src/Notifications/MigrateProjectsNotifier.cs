/*
 * Builds a one-off notice about migrating cloud projects to folder support and hands it to the
 * notification area through the event aggregator. ShowLCProjectsFolderSupportMigrationNotification
 * fills the notice with resource texts, a link command that opens a help article through a process
 * starter, and a clear action tied to the group key. AddNotification then publishes three events
 * in order: remove, add to group, show view. Nothing is stored between calls; only the injected
 * aggregator is kept.
 */
using System;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class MigrateProjectsNotifier : IMigrateProjectsNotifier
    {
        /// <summary>
        /// Generated once per process run and shared by every instance, so repeated calls within a
        /// run always reuse the same id.
        /// </summary>
        public static readonly Guid NotificationId = Guid.NewGuid();
        private const string MigrateProjectsNotificationKey = "MigrateProjectsNotificationKey";
        private const string FolderStructureProjectMigrationKBArticle = @"Migrate-projects-with-folder-structure";

        private readonly IEventAggregator _aggregator;

        public MigrateProjectsNotifier(IEventAggregator aggregator)
        {
            _aggregator = aggregator;
        }

        public void ShowLCProjectsFolderSupportMigrationNotification()
        {
            var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Id = NotificationId,
                Title = StringResources.LCProjectsMigration_NotificationTitle,

                AlwaysVisibleDetails =
                {
                    StringResources.LCProjectsMigration_NotificationDescription
                },
                AllowsUserToDismiss = true,
                IsLinkVisible = true,
                LinkAction = new OpenKBArticleCommand(new Garletor.Desktop.Platform.Implementation.ProcessStarter(),FolderStructureProjectMigrationKBArticle)
                {
                    CommandText = StringResources.MigrateProjectsKBArticle
                },
                ClearNotificationAction = new ClearNotificationAction(MigrateProjectsNotificationKey, NotificationId)
            };
            // The notice's own id is passed as the removal id, so a copy shown earlier in the same
            // run is removed before this one is added.
            AddNotification(notification, notification.Id);
        }

        private void AddNotification(INotification notification, Guid notificationId)
        {
            // The remove is published before the add with the same group key and id, so showing
            // the notice twice does not depend on the group rejecting a duplicate id.
            _aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(MigrateProjectsNotificationKey, notificationId));
            _aggregator.Publish(new AddNotificationOrCreateGroupEvent(MigrateProjectsNotificationKey, notification, StringResources.MigrateProjectsNotificationGroupTitle));
            _aggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }
    }
}
