using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    /// <summary>
    /// The button is placed among the ribbon's right-side tab items, just before the item with id
    /// LanguageCloudLoginAction.
    /// </summary>
    [Action(
        Id = "UpdateAvailableNotificationAction",
        Name = "UpdateAvailableNotificationAction_Name",
        Description = "UpdateAvailableNotificationAction_Description",
        Category = "Category_Window",
        Size = ActionSize.Large, 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window)]
    [RibbonRightSideTabItemsToolbarLocation(
        InsertBefore = "LanguageCloudLoginAction")]
    public class UpdateAvailableNotificationAction : AbstractAction
    {
        #region Fields

        private IEventAggregator _eventAggregator;
        private UpdateInfo _updateInfo;
        private INotificationsService _notificationsService;
        private System.Drawing.Color _originalBackgroundColor;
        private System.Drawing.Color _originalHoverColor;

        #endregion
        
        #region AbstractAction

        /// <summary>
        /// Services are resolved and events subscribed once per window. UpdateStatus runs last so
        /// the button shows the current count before any event arrives.
        /// </summary>
        protected override void OnInit(IStudioWindow window)
        {
            base.OnInit(window);

            _notificationsService = GlobalServices.Context.GetService<INotificationsService>();
            _eventAggregator = GlobalServices.Context.GetService<IEventAggregator>();
            _eventAggregator.GetEvent<UpdateAvailabilityNotification>().Subscribe(
                n => UpdateAction(n));

            _eventAggregator.GetEvent<NotificationsChangedEvent>().Subscribe(
                t => UpdateStatus());

            // The colors are captured before UpdateStatus first replaces them, so a count of zero
            // can restore them.
            _originalBackgroundColor = BackgroundColor;
            _originalHoverColor = HoverBackgroundColor;
            FontColor = System.Drawing.Color.White;

            UpdateStatus();            
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Icon, text, tooltip and colors all follow TotalNotifications. For zero, the text is
        /// empty and the "no notifications" icon, tooltip and captured colors are used. For 3, the
        /// text is "3" and the tooltip is formatted with 3.
        /// </summary>
        private void UpdateStatus()
        {
            // Because INotificationsService.NotificationsChanged event will not notify
            // about notifications changes on the GUI thread, the event will be handled 
            // on the thread that owns a notification. For this reason below code tries
            // to execute on the thread that owns the UI.
            if (Window.InvokeRequired)
            {
                // The call is queued on the UI thread and this call returns at once. BeginInvoke
                // does not wait, so the update happens later.
                Window.BeginInvoke(new MethodInvoker(UpdateStatus));
                return;
            }

            var totalNotifications = _notificationsService.TotalNotifications;
            Icon = totalNotifications != 0 ? ImageResources.notification : ImageResources.notification_no;

            Text = totalNotifications != 0 ? totalNotifications.ToString() : string.Empty;

            ToolTipText = totalNotifications != 0 ?
                string.Format(StringResources.NotificationsToolTip_NotificationsAvailable, totalNotifications) :
                StringResources.NotificationsToolTip_NoNotifications;
            BackgroundColor = totalNotifications != 0 ?
                System.Drawing.ColorTranslator.FromHtml("#F58025") : _originalBackgroundColor;
            HoverBackgroundColor = totalNotifications != 0
                ? System.Drawing.ColorTranslator.FromHtml("#DC7221")
                : _originalHoverColor;
        }


        private void UpdateAction(UpdateAvailabilityNotification notification)
        {
            // Because INotificationsService.AddNotification and INotificationsService.RemoveNotification 
            // will not add or remove a notification on the GUI thread, the method that handles the event will be executed
            // on the thread that owns a notification. For this reason below code tries
            // to execute on the thread that owns the UI.
            if (Window.InvokeRequired)
            {
                // The notification is passed along to the queued call, so the UI thread sees the
                // same object.
                Window.BeginInvoke(new Action<UpdateAvailabilityNotification>(UpdateAction), notification);
                return;
            }

            // The update info is stored before branching, so the latest notification's info is
            // kept even when no update is available.
            _updateInfo = notification.UpdateInformation;
            // Notification will only be client interactive by using the updater service.
            if (notification.IsUpdateAvailable)
            {
                var updateInfoConverter = new UpdateInfoToGroupNotificationConverter(_updateInfo);
                var groupNotification = updateInfoConverter.Convert(Window);

                _eventAggregator.Publish(new AddGroupNotificationEvent(groupNotification));
            }
            else
            {
                // The group is removed by its key from the string resources.
                _eventAggregator.Publish(new RemoveGroupNotificationEvent(StringResources.UpdateAvailableNotificationAction_GroupKey));
            }
        }

        #endregion

        #region Public Methods

        public override void Execute()
        {
            _eventAggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }

        #endregion
    }
}
