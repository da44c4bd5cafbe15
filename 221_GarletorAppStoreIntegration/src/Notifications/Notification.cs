using System;
using System.Collections.Generic;
using Garletor.AppStoreIntegration.Model;
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.AppStoreIntegration.Notifications
{
    /// <summary>
    /// A store notification shown in the studio's notification area; it carries the plugin it tells
    /// of, so its update action can reach the plugin's commands.
    /// </summary>
    public class Notification : IStudioNotification
    {
        public Notification()
        {
            Id = Guid.NewGuid();
            AlwaysVisibleDetails = new List<string>();
            OtherDetails = new List<string>();
            IsActionVisible = true;
            AllowsUserToDismiss = true;
        }

        public Guid Id { get; }

        public Plugin Plugin { get; set; }

        public string Title { get; set; }

        public List<string> AlwaysVisibleDetails { get; set; }

        public List<string> OtherDetails { get; set; }

        public IStudioNotificationCommand Action { get; set; }

        public IStudioNotificationCommand LinkAction { get; set; }

        public IStudioNotificationCommand ClearNotificationAction { get; set; }

        public bool IsActionVisible { get; set; }

        public bool IsLinkVisible { get; set; }

        public bool AllowsUserToDismiss { get; set; }
    }
}
