/*
 * Drives a toolbar button that shows the notification count and turns update availability into
 * notification groups. OnInit subscribes to update-availability and notifications-changed events;
 * each handler first moves to the studio window's thread, then either restyles the button from the
 * current total or publishes an add or remove group event. Execute only publishes a request to
 * show the notifications view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Helpers;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    public class UpdateAvailableNotificationAction : AbstractAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;
        private readonly INotificationsService _notificationsService;
        private readonly IUpdateService _updateService;
        private readonly ISettingsDialogFactory _settingsDialogFactory;
        /// <summary>
        /// Colors saved in OnInit, restored whenever the notification count drops to zero.
        /// </summary>
        private Color _originalBackgroundColor;
        private Color _originalHoverColor;

        public UpdateAvailableNotificationAction(IEventAggregator eventAggregator, IStudioWindow studioWindow, INotificationsService notificationsService, IUpdateService updateService, ISettingsDialogFactory settingsDialogFactory)
        {
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            _notificationsService = notificationsService;
            _updateService = updateService;
            _settingsDialogFactory = settingsDialogFactory;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // The update handler turns each availability notice into an add or remove of the
            // update group.
            _eventAggregator.GetEvent<UpdateAvailabilityNotification>().Subscribe(n =>
            {
                UpdateAction(n);
            });

            // Any change in notifications refreshes the count, icon, tooltip and colors.
            _eventAggregator.GetEvent<NotificationsChangedEvent>().Subscribe(t =>
            {
                UpdateStatus();
            });

            // Captured before the first UpdateStatus so the original colors, not the orange
            // highlight, are saved.
            _originalBackgroundColor = BackgroundColor;
            _originalHoverColor = HoverBackgroundColor;
            FontColor = Color.White;
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            // Events may arrive on any thread; the call is queued to the window's thread and this
            // invocation returns, so the update happens later.
            if (_studioWindow.InvokeRequired)
            {
                _studioWindow.BeginInvoke(new MethodInvoker(UpdateStatus));
                return;
            }

            // Example: total 3 gives the alert icon, text "3", the formatted tooltip and orange
            // colors; total 0 gives empty text, the no-notification tooltip and the saved colors.
            var total = _notificationsService.TotalNotifications;
            Icon = total != 0 ? ImageResources.notification : ImageResources.notification_no;
            Text = total != 0 ? total.ToString() : string.Empty;
            ToolTipText = total != 0 ? string.Format(StringResources.NotificationsToolTip_NotificationsAvailable, total) : StringResources.NotificationsToolTip_NoNotifications;
            BackgroundColor = total != 0 ? ColorTranslator.FromHtml("#F58025") : _originalBackgroundColor;
            HoverBackgroundColor = total != 0 ? ColorTranslator.FromHtml("#DC7221") : _originalHoverColor;
        }

        internal void UpdateAction(UpdateAvailabilityNotification notification)
        {
            if (_studioWindow.InvokeRequired)
            {
                // The notification is passed as the single argument of the re-queued call.
                _studioWindow.BeginInvoke(new Action<UpdateAvailabilityNotification>(UpdateAction), new object[] { notification });
                return;
            }

            if (notification.IsUpdateAvailable)
            {
                // The update information is turned into a notification group, which is then
                // published for adding.
                var updateConverter = new UpdateInfoToGroupNotificationConverter(notification.UpdateInformation, _updateService);
                var notificationGroup = updateConverter.Convert(_studioWindow, _settingsDialogFactory);
                _eventAggregator.Publish(new AddGroupNotificationEvent(notificationGroup));
            }
            else
            {
                // Removal uses a fixed group key taken from string resources.
                _eventAggregator.Publish(new RemoveGroupNotificationEvent(StringResources.UpdateAvailableNotificationAction_GroupKey));
            }
        }

        public override void Execute()
        {
            // Only publishes an event; the view is shown by whichever subscriber handles it.
            _eventAggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }
    }
}
