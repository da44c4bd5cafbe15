/*
 * One entry point that exposes the settings, plug-in, message and notification services as
 * read-only properties, so consumers reach all four through one object.
 */
using Garletor.AppStoreIntegration.Notifications.Interface;
using Garletor.AppStoreIntegration.Service.Interface;

namespace Garletor.AppStoreIntegration
{
    public interface IAppStoreIntegration
    {
        ISettingsService SettingsService { get; }

        IPluginService PluginService { get; }

        Desktop.Platform.Services.IMessageService MessageService { get; }

        INotificationService NotificationService { get; }
    }
}
