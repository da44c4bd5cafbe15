/*
 * Raises the quota-reached notification in the desktop platform by publishing events on the shared
 * event aggregator. The notification has a fixed id and group key, can be dismissed, and offers
 * both a link command that opens the MT link and a clear action.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchService.Common.Notifications
{
    public class NotificationManager : INotificationManager
    {
        /// <summary>
        /// The id is fixed, so every quota notification refers to the same entry and the remove
        /// event can target it.
        /// </summary>
        public static readonly Guid NotificationId = new Guid("5C60F693-BEF5-E011-A485-80EE7300C695");

        private const string LanguageTranslationProviderNotificationKey = "LCTranslationProviderGroup";
        
        private readonly IEventAggregator _aggregator;

        public NotificationManager(IEventAggregator eventAggregator)
        {
            _aggregator = eventAggregator;
        }

        public void ShowQuotaReachedNotification()
        {
            var notif = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Title = StringResources.MT_CharacterLimitNotificationTitle,
                AlwaysVisibleDetails = new List<string>() { StringResources.MT_LimitReached },
                AllowsUserToDismiss = true,
                Id = NotificationId,
                IsLinkVisible = true,
                LinkAction = new OpenMTLinkCommand(LanguageTranslationProviderNotificationKey, NotificationId, _aggregator),
                ClearNotificationAction = new ClearNotificationAction(LanguageTranslationProviderNotificationKey, NotificationId)
            };

            // Removal of this id is published before the add, so the group is asked to drop any
            // earlier copy before the new notification goes in; the last event asks for the
            // notifications view to be shown.
            _aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(LanguageTranslationProviderNotificationKey, NotificationId));
            _aggregator.Publish(new AddNotificationOrCreateGroupEvent(LanguageTranslationProviderNotificationKey, notif, StringResources.MT_NotificationGroupTitle));
            _aggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }
    }
}
