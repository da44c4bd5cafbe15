/*
 * Holds the settings, plugin, message and notification services that the container hands to the
 * constructor, and exposes them as get-only properties so that one IAppStoreIntegration object
 * carries all four.
 */
using Garletor.AppStoreIntegration.Notifications.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform.Services;

namespace Garletor.AppStoreIntegration
{
    public class AppStoreIntegration : IAppStoreIntegration
    {
        /// <summary>
        /// Each argument is stored exactly as passed, and none is validated.
        /// </summary>
        public AppStoreIntegration(ISettingsService settingsService, IPluginService pluginService, IMessageService messageService, INotificationService notificationService)
        {
            PluginService = pluginService;
            MessageService = messageService;
            SettingsService = settingsService;
            NotificationService = notificationService;
        }

        public IPluginService PluginService { get; }
        public IMessageService MessageService { get; }
        public ISettingsService SettingsService { get; }
        public INotificationService NotificationService { get; }
    }
}
