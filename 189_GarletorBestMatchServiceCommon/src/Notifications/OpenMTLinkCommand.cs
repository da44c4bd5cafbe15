/*
 * Notification command that opens the MT link resource. Its text and tooltip both come from
 * MTLink_Text, and it keeps the group key, notification id and aggregator passed by
 * NotificationManager.
 */
using System;
using System.Diagnostics;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchService.Common.Notifications
{
    public class OpenMTLinkCommand : INotificationCommand
    {
        private Guid _notificationId;
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;

        public OpenMTLinkCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator)
        {
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;

            CommandText = StringResources.MTLink_Text;
            CommandToolTip = StringResources.MTLink_Text;
        }

        public string CommandText { get; set; }
        public string CommandToolTip { get; set; }
        /// <summary>
        /// The constructor sets no icon, so CommandIcon stays null unless a caller assigns one.
        /// </summary>
        public System.Drawing.Icon CommandIcon { get; set; }

#pragma warning disable 67 // never used but required to be defined because we use the interface below
        public event EventHandler CanExecuteChanged;
#pragma warning restore 67

        /// <summary>
        /// Returns true for any parameter, so the link is always available.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Ignores the parameter and passes the MT_Link resource string straight to Process.Start.
        /// </summary>
        public void Execute(object parameter)
        {
            Process.Start(StringResources.MT_Link);
        }
    }
}
