/*
 * Each With call returns the same builder, so calls can be chained before Build; a repeated With
 * call replaces the earlier value instead of adding to it. Build reads the three fields once and
 * then resets them, so nothing carries over from one notification into the next.
 */
using System;
using System.Collections.Generic;
using Garletor.AppStoreIntegration.Notifications.Interface;

namespace Garletor.AppStoreIntegration.Notifications
{
    /// <summary>
    /// Collects a notification's details and actions; Build makes the notification with its title,
    /// and the builder starts again empty.
    /// </summary>
    public class NotificationBuilder : INotificationBuilder
    {
        private List<string> _details = new List<string>();
        private NotificationCommand _action;
        private NotificationCommand _linkAction;

        public Notification Build(string title)
        {
            // The visibility flags follow whether the matching With call was made, which overrides
            // the IsActionVisible = true that the Notification constructor sets.
            var notification = new Notification
            {
                Title = title,
                AlwaysVisibleDetails = _details,
                Action = _action,
                IsActionVisible = _action != null,
                LinkAction = _linkAction,
                IsLinkVisible = _linkAction != null
            };

            // A new list is made here instead of clearing the old one, because the notification
            // just built still holds the old list as its details.
            _details = new List<string>();
            _action = null;
            _linkAction = null;

            return notification;
        }

        public INotificationBuilder WithAction(Action action, string actionText = null, string actionTooltip = null)
        {
            // A null action throws ArgumentNullException from the NotificationCommand constructor.
            _action = new NotificationCommand(action) { CommandText = actionText, CommandToolTip = actionTooltip };
            return this;
        }

        public INotificationBuilder WithDetails(List<string> details)
        {
            // A null list becomes an empty one, so details from this builder are never null. The
            // caller's own list is stored, not copied, so later changes to it show up in the
            // notification.
            _details = details ?? new List<string>();
            return this;
        }

        public INotificationBuilder WithLinkAction(Action linkAction, string linkActionText = null, string linkActionTooltip = null)
        {
            _linkAction = new NotificationCommand(linkAction) { CommandText = linkActionText, CommandToolTip = linkActionTooltip };
            return this;
        }
    }
}
