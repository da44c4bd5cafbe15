/*
 * Fluent builder: each With method returns the builder so calls chain, and Build takes the title
 * last to produce the Notification; the optional texts default to null.
 */
using System;
using System.Collections.Generic;

namespace Garletor.AppStoreIntegration.Notifications.Interface
{
    public interface INotificationBuilder
    {
        Notification Build(string title);

        INotificationBuilder WithAction(Action action, string actionText = null, string actionTooltip = null);

        INotificationBuilder WithDetails(List<string> details);

        INotificationBuilder WithLinkAction(Action linkAction, string linkActionText = null, string linkActionTooltip = null);
    }
}
