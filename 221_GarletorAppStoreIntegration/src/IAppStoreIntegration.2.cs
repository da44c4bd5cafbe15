/*
 * Exposes the settings, plugin, message and notification services as read-only properties.
 */
namespace Garletor.AppStoreIntegration
{
    public interface IAppStoreIntegration
    {
        Service.Interface.ISettingsService SettingsService { get; }

        Service.Interface.IPluginService PluginService { get; }

        Desktop.Platform.Services.IMessageService MessageService { get; }

        Notifications.Interface.INotificationService NotificationService { get; }
    }
}
