/*
 * Collects five platform services, supplied by MEF constructor injection, into the single exported
 * IAppStoreIntegration and exposes each through a read-only property. It adds two actions that
 * only forward: Initialize loads settings and FetchPlugins asks the plugin service to refresh. In
 * the startup path shown, Initialize runs first and FetchPlugins follows when the studio window
 * first activates.
 */
using Garletor.AppStoreIntegration.Notifications.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform.Services;
using System.ComponentModel.Composition;

namespace Garletor.AppStoreIntegration
{
    [Export(typeof(IAppStoreIntegration))]
    public class AppstoreIntegration:IAppStoreIntegration
    {
        private readonly ISettingsService _settingsService;
        private readonly IPluginManagementService _pluginManagementService;
        private readonly IMessageService _messageService;
        private readonly INotificationService _notificationService;
        private readonly IPluginService _pluginService;

        public ISettingsService SettingsService => _settingsService;
        public IPluginManagementService PluginManagementService => _pluginManagementService;
        public IPluginService PluginService => _pluginService;

        public IMessageService MessageService => _messageService;
        public INotificationService NotificationService => _notificationService;

        /// <summary>
        /// MEF picks this constructor and resolves every parameter from the container. The instance
        /// then shares those same service objects with every importer of IAppStoreIntegration.
        /// </summary>
        [ImportingConstructor]
        public AppstoreIntegration(ISettingsService settingsService, IPluginManagementService pluginManagementService, IPluginService pluginService, IMessageService messageService, INotificationService notificationService)
        {
            _settingsService = settingsService;
            _pluginManagementService = pluginManagementService;
            _pluginService = pluginService;
            _messageService = messageService;
            _notificationService = notificationService;
        }

        public void FetchPlugins()
        {
            // The refresh is left entirely to the plugin service.
            _pluginService.RefreshService();
        }

        public void Initialize()
        {
            _settingsService.LoadSettings();
        }
    }
}
