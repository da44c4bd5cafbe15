/*
 * Refreshes the plugin service once, when the main window is first activated instead of at
 * startup. Execute only subscribes the handler. The handler runs the refresh, logs any failure,
 * and then unsubscribes.
 */
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Garletor.AppStoreIntegration.Integration
{
    [ExcludeFromCodeCoverage]
    public class AppStoreIntegrationInitializer : IStudioStartupAction
    {
        private readonly IPluginService _pluginService;
        private readonly IStudioWindow _window;
        private readonly ILogger<AppStoreIntegrationInitializer> _log;

        public AppStoreIntegrationInitializer(IPluginService pluginService, IStudioWindow window, ILogger<AppStoreIntegrationInitializer> log)
        {
            _pluginService = pluginService;
            _window = window;
            _log = log;
        }

        public void Execute()
        {
            _window.Activated += OnStudioWindowCreated;
        }

        private void OnStudioWindowCreated(object sender, EventArgs e)
        {
            try
            {
                // Exceptions are logged, not rethrown, so a failed store fetch does not surface
                // inside the activation event.
                _pluginService.RefreshService();
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "An error occurred while fetching plugins from the App Store.");
            }
            finally
            {
                // This runs in finally, so the handler detaches even after a failure. A later
                // activation therefore never retries the refresh.
                _window.Activated -= OnStudioWindowCreated;
            }
        }
    }
}
