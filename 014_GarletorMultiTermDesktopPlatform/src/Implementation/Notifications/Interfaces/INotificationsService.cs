using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces
{
    /// <summary>
    /// Keeps the notification groups that the add and remove events bring.
    /// </summary>
    public interface INotificationsService : IService
    {
        IReadOnlyList<GroupNotification> Groups { get; }

        /// <summary>
        /// The number of notifications in all groups.
        /// </summary>
        int TotalNotifications { get; }
    }
}
