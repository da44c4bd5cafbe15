using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Notifications
{
    /// <summary>
    /// Shows the translation provider's notifications through the platform's notification shower, in the
    /// provider's notification group.
    /// </summary>
    public class NotificationManager : INotificationManager
    {
        /// <summary>
        /// Fixed id so repeated quota notifications replace one another instead of piling up.
        /// </summary>
        public static readonly Guid NotificationId = new Guid("5C60F693-BEF5-E011-A485-80EE7300C695");

        private const string LanguageTranslationProviderNotificationKey = "LCTranslationProviderGroup";

        private readonly INotificationShower _notificationShower;

        public NotificationManager(INotificationShower notificationShower)
        {
            _notificationShower = notificationShower;
        }

        public void ShowQuotaReachedNotification()
        {
            _notificationShower.Create(StringResources.MT_CharacterLimitNotificationTitle, NotificationId)
                .WithAlwaysVisibleDetails(new List<string> { StringResources.MT_LimitReached })
                .WithClearAction(LanguageTranslationProviderNotificationKey)
                .Show(LanguageTranslationProviderNotificationKey, StringResources.MT_NotificationGroupTitle);
        }
    }
}
