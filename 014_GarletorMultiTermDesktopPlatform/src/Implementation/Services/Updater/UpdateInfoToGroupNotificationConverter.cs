/*
 * Builds one notification group holding a single notification from the update client's result. The
 * headline is the first product's name and new version. It also carries a knowledge-base link and
 * a download or install action that shows the total size. The other products are listed as extra
 * details, and the current version appears as a line that is always visible. The group also has an
 * action that opens the update options for the given window.
 */
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Model;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Turns the update client's result into the notification group that tells the user about it.
    /// </summary>
    internal class UpdateInfoToGroupNotificationConverter
    {
        private readonly UpdateInfo _updateInfo;

        public UpdateInfoToGroupNotificationConverter(UpdateInfo info)
        {
            _updateInfo = info;
        }

        /// <summary>
        /// Null when there is nothing to announce.
        /// </summary>
        public GroupNotification Convert(IStudioWindow window)
        {
            // Both checks must pass before Products[0] is read below; a result with an empty
            // product list announces nothing.
            if (_updateInfo == null || _updateInfo.Products.Count == 0)
            {
                return null;
            }

            var group = new GroupNotification(StringResources.UpdateAvailableNotificationAction_GroupKey)
            {
                Title = StringResources.UpdateAvailableNotificationAction_GroupTitle,
                IsActionVisible = true,
                Action = new ShowUpdateOptionsCommand(window)
                {
                    CommandToolTip = StringResources.Options_ActionToolTip,
                    CommandIcon = ImageResources.Options
                }
            };

            // Already-downloaded updates offer installing and the others offer downloading; the
            // size follows in parentheses, so an action text T with size S reads "T (S)".
            string size = _updateInfo.GetTotalFileSize();
            string updateKeyString = _updateInfo.IsDownloaded
                ? StringResources.InstallUpdateNotificationAction_ActionText
                : StringResources.DownloadUpdateNotificationAction_ActionText;

            // The first product is the main one: its name and versions make the headline, the others
            // are listed as further components.
            var main = new Notification
            {
                Title = _updateInfo.Products[0].Name + " " + StringResources.UpdateAvailableNotificationAction_UpdateVersion + " " + _updateInfo.Products[0].UpdateVersion,
                LinkAction = new OpenLinkCommand(_updateInfo.KBArticle)
                {
                    CommandText = StringResources.UpdateAvailableNotificationAction_KBArticle
                },
                IsLinkVisible = true,
                IsActionVisible = true,
                IsExpanderVisible = true,
                Action = new DownloadAndInstallCommand
                {
                    CommandText = updateKeyString + " (" + size + ")",
                    CommandToolTip = updateKeyString
                }
            };

            // With three products, OtherDetails gets the other-components caption followed by the
            // names of products 1 and 2; with one product nothing is added.
            if (_updateInfo.Products.Count > 1)
            {
                main.OtherDetails.Add(StringResources.UpdateAvailableNotificationAction_OtherComponents);
                for (int i = 1; i < _updateInfo.Products.Count; i++)
                {
                    main.OtherDetails.Add(_updateInfo.Products[i].Name);
                }
            }

            main.AlwaysVisibleDetails.Add(string.Format("{0} {1}.", StringResources.UpdateAvailableNotificationAction_CurrentVersion, _updateInfo.Products[0].CurrentVersion));

            group.Notifications.Add(main);
            return group;
        }
    }
}
