using System;
using System.Collections.Generic;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.UI;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using CommonResources = Garletor.BestMatchServiceStudioIntegration.Common.StringResources;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    /// <summary>
    /// Tells the user in the program's notifications why the cloud refuses their account's work (no subscription or
    /// package, an expired subscription, the word count reached, permissions the account lacks), naming the account.
    /// One notification of the kind at a time: a newer message replaces the one shown.
    /// </summary>
    public class SubscriptionNotifier : ISubscriptionNotifier
    {
        internal static readonly Guid NotificationId = new Guid("6A7F4C1E-2B3D-4E5F-9A8B-7C6D5E4F3A2B");
        internal const string SubscriptionNotificationKey = "LCSubscriptionGroup";

        private readonly INotificationShower _notificationShower;

        public SubscriptionNotifier(INotificationShower notificationShower)
        {
            _notificationShower = notificationShower;
        }

        public void Show(NotificationMessages notificationMessage, IApiContext apiContext)
        {
            var message = GetMessage(notificationMessage);
            if (message == null)
            {
                return;
            }
            var details = new List<string> { message };
            if (!string.IsNullOrEmpty(apiContext?.SelectedTenantId))
            {
                details.Add(apiContext.SelectedTenantId);
            }
            _notificationShower.Create(CommonResources.MT_NotificationGroupTitle, NotificationId)
                .WithAlwaysVisibleDetails(details)
                .WithClearAction(SubscriptionNotificationKey)
                .Show(SubscriptionNotificationKey, CommonResources.MT_NotificationGroupTitle);
        }

        /// <summary>
        /// The text of a message; none for <see cref="NotificationMessages.None"/>.
        /// </summary>
        internal static string GetMessage(NotificationMessages notificationMessage)
        {
            switch (notificationMessage)
            {
                case NotificationMessages.NoSubscription:
                case NotificationMessages.LCNoSubscriptionPackage:
                    return CommonResources.LanguageCloudError_SubscriptionNoPackages;
                case NotificationMessages.LCSubscriptionIsExpired:
                    return CommonResources.LanguageCloudError_SubscriptionExpired;
                case NotificationMessages.LCWordCountReached:
                    return CommonResources.LanguageCloudError_LimitReached;
                case NotificationMessages.InsufficientPermissions:
                    return CommonResources.LanguageCloudError_Forbidden;
                default:
                    return null;
            }
        }
    }
}
