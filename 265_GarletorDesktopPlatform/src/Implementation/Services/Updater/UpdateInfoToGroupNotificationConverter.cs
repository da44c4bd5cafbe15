/*
 * Builds the notification group that announces available updates from the UpdateInfo given at
 * construction. Convert returns null when there is nothing to announce. Otherwise it returns a
 * group with an options action and one notification for the first product. That notification has a
 * link to its article, a download-or-install action bound to the update service, and the other
 * products listed as details.
 */
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Represents a convenient way to convert an UpdateInfo object to an IGroupNotification.
    /// </summary>
    internal class UpdateInfoToGroupNotificationConverter
    {
        private readonly UpdateInfo _updateInfo;
        private readonly IUpdateService _updateService;

        /// <summary>
        /// Initializes a new instance of the UpdateInfoToGroupNotificationConverter class.
        /// </summary>
        /// <param name="info">The update information.</param>
        /// <param name="updateService">The update service</param>
        public UpdateInfoToGroupNotificationConverter(UpdateInfo info, IUpdateService updateService)
        {
            _updateInfo = info;
            _updateService = updateService;
        }
        /// <summary>
        /// Converts an <see cref="UpdateInfo"/> object to an <see cref="IGroupNotification"/>.
        /// </summary>
        public IGroupNotification Convert(IStudioWindow window, ISettingsDialogFactory settingsDialogFactory)
        {
            // Null info or an empty product list gives null, so callers must handle a missing
            // notification.
            if (_updateInfo == null || _updateInfo.Products.Count == 0)
                return null;

            //add detail about what update is available and how to update.
            GroupNotification group = new GroupNotification(StringResources.UpdateAvailableNotificationAction_GroupKey)
            {
                Title = StringResources.UpdateAvailableNotificationAction_GroupTitle,
                IsActionVisible = true,
                Action = new ShowUpdateOptionsCommand(window, settingsDialogFactory)
                {
                    CommandData = new Notifications.Commands.NotificationCommandData
                    {
                        CommandToolTip = StringResources.Options_ActionToolTip, CommandIcon = ImageResources.Options
                    }
                }
            };

            // The action text depends on whether the update is already downloaded. For example,
            // with IsDownloaded false and a size string S, the button shows the download text
            // followed by " (S)", and the tooltip shows the same text without the size.
            string size = _updateInfo.GetTotalFileSize();
            string updateKeyString = _updateInfo.IsDownloaded ? StringResources.InstallUpdateNotificationAction_ActionText : StringResources.DownloadUpdateNotificationAction_ActionText;

            // The first product is the main one, and the title joins its name, the version label
            // and its update version with single spaces.
            Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications main = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Title = _updateInfo.Products[0].Name + " " + StringResources.UpdateAvailableNotificationAction_UpdateVersion + " " + _updateInfo.Products[0].UpdateVersion,
                LinkAction = new OpenLinkCommand(_updateInfo.KBArticle)
                {
                    CommandData = new Notifications.Commands.NotificationCommandData
                    {
                        CommandText = StringResources.UpdateAvailableNotificationAction_KBArticle
                    }
                },
                IsLinkVisible = true,
                IsActionVisible = true,
                IsExpanderVisible = true,
                Action = new DownloadAndInstallCommand(_updateService)
                {
                    CommandData = new Notifications.Commands.NotificationCommandData
                    {
                        CommandText = updateKeyString + " " + "(" + size + ")",
                        CommandToolTip = updateKeyString
                    }
                }
            };

            // Further products appear only in the expandable details, under a heading line. For
            // example, three products add the heading and then the names of products 2 and 3.
            if (_updateInfo.Products.Count > 1)
            {
                main.OtherDetails.Add(StringResources.UpdateAvailableNotificationAction_OtherComponents);
                for (int i = 1; i < _updateInfo.Products.Count; i++)
                {
                    main.OtherDetails.Add(_updateInfo.Products[i].Name);
                }
            }
            // The current version of the first product is always shown, whether or not other
            // components were listed.
            main.AlwaysVisibleDetails.Add(string.Format("{0} {1}.", StringResources.UpdateAvailableNotificationAction_CurrentVersion, _updateInfo.Products[0].CurrentVersion));

            group.Notifications.Add(main);
            return group;
        }
    }
}
