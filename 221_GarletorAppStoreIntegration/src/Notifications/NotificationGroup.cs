using System.Collections.ObjectModel;
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.AppStoreIntegration.Notifications
{
    /// <summary>
    /// The studio notification group the store's notifications are published in, found again by its key.
    /// </summary>
    public class NotificationGroup : IStudioGroupNotification
    {
        public NotificationGroup()
        {
            Notifications = new ObservableCollection<IStudioNotification>();
        }

        public string Key { get; set; }

        public string Title { get; set; }

        public IStudioNotificationCommand Action { get; set; }

        public bool IsActionVisible { get; set; }

        public ObservableCollection<IStudioNotification> Notifications { get; set; }
    }
}
