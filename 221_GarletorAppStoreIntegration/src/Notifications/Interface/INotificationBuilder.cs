/*
 * Fluent builder for notifications: each With method returns the builder so calls chain, and
 * Build(title) ends the chain and yields a Notification.
 */
using System;
using System.Collections.Generic;

namespace Garletor.AppStoreIntegration.Notifications.Interface
{
    public interface INotificationBuilder
    {
        Notification Build(string title);

        /// <summary>
        /// The action text and tooltip are null when omitted.
        /// </summary>
        INotificationBuilder WithAction(Action action, string actionText = null, string actionTooltip = null);

        INotificationBuilder WithDetails(List<string> details);

        INotificationBuilder WithLinkAction(Action linkAction, string linkActionText = null, string linkActionTooltip = null);
    }
}
