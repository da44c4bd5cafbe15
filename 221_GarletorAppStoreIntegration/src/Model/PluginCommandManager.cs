/*
 * Turns one store plugin's user actions into WPF commands and raises events that other code
 * handles to do the actual work. Install, update and download raise a Started event, await an
 * async handler, and then raise Finished. On failure the error is shown and logged, and Finished
 * receives null args. Install and download hand over to each other depending on IsPlugin. Both
 * open the external link instead when the latest version is a navigation link. Share and the
 * support and documentation links build store URLs from the configured base URL, the plugin id and
 * the UI culture's parent.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Extensions;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginCommandManager
    {
        private readonly Plugin _plugin;
        private readonly AppStoreConfiguration _appStoreConfiguration;
        private readonly Helpers.Interface.IProcessStarter _processStarter;

        /// <summary>
        /// These are not set by the constructor; SetUpLogger supplies them. The catch blocks use
        /// the logger through ?. but call the message service directly.
        /// </summary>
        private ILogger<PluginCommandManager> _logger;
        private IMessageService _messageService;

        private ICommand _installPluginCommand;
        private ICommand _updatePluginCommand;
        private ICommand _downloadPluginCommand;
        private ICommand _openFileLocationCommand;
        private ICommand _deletePluginCommand;
        private ICommand _updateUICommand;
        private ICommand _sharePluginCommand;
        private ICommand _navigateToSupportCommand;
        private ICommand _navigateToDocumentationCommand;
        private ICommand _navigateToExternalDownloadLinkCommand;

        public PluginCommandManager(Plugin plugin, Helpers.Interface.IProcessStarter processStarter)
        {
            _plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
            _processStarter = processStarter;
            // The configuration is read once per manager, so every URL this instance builds uses
            // the same base address.
            _appStoreConfiguration = AppStoreConfiguration.GetConfig();
        }

        /// <summary>
        /// Each command is created on first read and then reused, so every binding gets the same
        /// instance.
        /// </summary>
        public ICommand InstallPluginCommand => _installPluginCommand ?? (_installPluginCommand = new RelayCommand(InstallAsync));

        public event EventHandler<PluginEventArgs> InstallationStarted;
        /// <summary>
        /// The handler returns a task that is awaited, so InstallationFinished fires only after the
        /// handler's work completes.
        /// </summary>
        public event AsyncEventHandler<PluginEventArgs> InstallPluginCommandRaised;
        public event EventHandler<PluginEventArgs> InstallationFinished;

        public ICommand UpdatePluginCommand => _updatePluginCommand ?? (_updatePluginCommand = new RelayCommand(UpdateAsync));

        public event EventHandler<PluginEventArgs> UpdatingStarted;
        public event AsyncEventHandler<PluginEventArgs> UpdatePluginCommandRaised;
        public event EventHandler<PluginEventArgs> UpdatingFinished;

        public ICommand DownloadPluginCommand => _downloadPluginCommand ?? (_downloadPluginCommand = new RelayCommand(DownloadAsync));

        public event EventHandler<PluginEventArgs> DownloadingStarted;
        public event AsyncEventHandler<PluginEventArgs> DownloadPluginCommandRaised;
        public event EventHandler<PluginEventArgs> DownloadingFinished;

        public ICommand DeletePluginCommand => _deletePluginCommand ?? (_deletePluginCommand = new RelayCommand(Delete));

        public event EventHandler<PluginEventArgs> DeletePluginCommandRaised;
        public event EventHandler<PluginEventArgs> PluginDeletedRaised;

        public ICommand PluginChangedCommand => _updateUICommand ?? (_updateUICommand = new RelayCommand(PluginChanged));

        public event EventHandler<PluginEventArgs> PluginChangedCommandRaised;

        public ICommand SharePluginCommand => _sharePluginCommand ?? (_sharePluginCommand = new RelayCommand(Share));

        public event EventHandler<PluginEventArgs> PluginUrlCopiedToClipboardRaised;

        // The details view model shows a notice on it; the store's versions carry no checksum, so nothing copies one yet.
        public event EventHandler<PluginEventArgs> PluginChecksumCopiedToClipboardRaised;

        public ICommand OpenFileLocationCommand => _openFileLocationCommand ?? (_openFileLocationCommand = new RelayCommand(OpenFileLocation));

        public ICommand NavigateToSupportCommand => _navigateToSupportCommand ?? (_navigateToSupportCommand = new RelayCommand(NavigateToSupport));

        public ICommand NavigateToDocumentationCommand => _navigateToDocumentationCommand ?? (_navigateToDocumentationCommand = new RelayCommand(NavigateToDocumentation));

        public ICommand NavigateToExternalDownloadLinkCommand => _navigateToExternalDownloadLinkCommand ?? (_navigateToExternalDownloadLinkCommand = new RelayCommand(NavigateToExternalDownloadLink));

        public void SetUpLogger(ILogger<PluginCommandManager> logger, IMessageService messageService)
        {
            _logger = logger;
            _messageService = messageService;
        }


        #region Commands methods

        /// <summary>
        /// This is async void, so no caller can await it. The try/catch keeps handler exceptions
        /// inside and turns them into an error message and a log entry.
        /// </summary>
        private async void InstallAsync()
        {
            // The link check comes first, so a navigation-link version raises no install events
            // even when it is a plugin.
            if (_plugin.LatestVersion.IsNavigationLink)
            {
                NavigateToExternalDownloadLink();

                return;
            }

            if (!_plugin.IsPlugin)
            {
                // DownloadAsync sends plugins back here. The two IsPlugin tests are opposite, so
                // the hand-over happens at most once.
                DownloadAsync();

                return;
            }

            try
            {
                InstallationStarted(this, new PluginEventArgs(_plugin));

                await InstallPluginCommandRaised(this, new PluginEventArgs(_plugin));

                InstallationFinished?.Invoke(this, new PluginEventArgs(_plugin));
            }
            catch (Exception ex)
            {
                _messageService.ShowError(ex.Message);
                _logger?.LogError(ex, MethodBase.GetCurrentMethod().Name);

                // Null args tell Finished handlers that the operation failed, since success passes
                // the plugin.
                InstallationFinished?.Invoke(this, null);
            }
        }

        private async void UpdateAsync()
        {
            try
            {
                UpdatingStarted?.Invoke(this, new PluginEventArgs(_plugin));

                // Unlike install and download, update skips the navigation-link and IsPlugin
                // checks and always raises its events.
                await UpdatePluginCommandRaised(this, new PluginEventArgs(_plugin));

                UpdatingFinished?.Invoke(this, new PluginEventArgs(_plugin));
            }
            catch (Exception ex)
            {
                _messageService.ShowError(ex.Message);
                _logger?.LogError(ex, MethodBase.GetCurrentMethod().Name);

                UpdatingFinished?.Invoke(this, null);
            }
        }

        private async void DownloadAsync()
        {
            if (_plugin.LatestVersion.IsNavigationLink)
            {
                NavigateToExternalDownloadLink();

                return;
            }

            if (_plugin.IsPlugin)
            {
                InstallAsync();

                return;
            }

            try
            {
                DownloadingStarted?.Invoke(this, new PluginEventArgs(_plugin));

                await DownloadPluginCommandRaised(this, new PluginEventArgs(_plugin));

                DownloadingFinished?.Invoke(this, new PluginEventArgs(_plugin));
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, MethodBase.GetCurrentMethod().Name);
                _messageService.ShowError(ex.Message);

                DownloadingFinished?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Deletion raises three events in order: the delete request, then the deleted notice, then
        /// the change notice. Change listeners therefore run after the deletion handlers.
        /// </summary>
        private void Delete()
        {
            DeletePluginCommandRaised?.Invoke(this, new PluginEventArgs(_plugin));

            PluginDeletedRaised?.Invoke(this, new PluginEventArgs(_plugin));

            PluginChangedCommandRaised?.Invoke(this, new PluginEventArgs(_plugin));
        }

        private void PluginChanged()
        {
            PluginChangedCommandRaised?.Invoke(this, new PluginEventArgs(_plugin));
        }

        private void OpenFileLocation()
        {
            // The method returns for a non-plugin that has not been downloaded, or for a plugin
            // whose manifest has no file path. For example, a plugin with an empty PluginFilePath
            // opens nothing.
            if (!_plugin.IsPlugin && !_plugin.IsDownloaded || _plugin.IsPlugin && string.IsNullOrEmpty(_plugin.PluginManifest.PluginFilePath))
            {
                return;
            }

            var filePath = _plugin.IsPlugin
            ? _plugin.PluginManifest.PluginFilePath
            : _plugin.DownloadedLocation;

            // This uses the single-argument extension, which starts Explorer with the file
            // selected and does nothing off Windows.
            filePath.OpenFileLocation();
        }

        private void Share()
        {
            // With a UI culture of en-US the parent is en, so the URL ends in
            // /plugin/{id}?lang=en.
            var url = $"{_appStoreConfiguration.GarletorAppStoreUrl}/plugin/{_plugin.Id}?lang={CultureInfo.CurrentUICulture.Parent}";
            // The method writes straight to the WPF clipboard, then raises the notice so the view
            // can confirm the copy.
            System.Windows.Clipboard.SetText(url);
            PluginUrlCopiedToClipboardRaised?.Invoke(this, new PluginEventArgs(_plugin));
        }

        private void NavigateToDocumentation()
        {
            NavigateToExternalAppStore("documentation");
        }

        private void NavigateToSupport()
        {
            NavigateToExternalAppStore("support");
        }

        private void NavigateToExternalAppStore(string tab)
        {
            var baseUrl = $"{_appStoreConfiguration.GarletorAppStoreUrl}/plugin/{_plugin.Id}?lang={CultureInfo.CurrentUICulture.Parent}";

            var documentationalUrl = $"&tab={tab}";
            // The tab joins the existing query; for support the URL ends in ?lang=en&tab=support
            // under an en-US UI culture.
            var url = baseUrl + documentationalUrl;
            NavigateTo(url);
        }

        private void NavigateToExternalDownloadLink()
        {
            // The version's download URL is passed on as it is, without any checks.
            var url = _plugin.LatestVersion.DownloadUrl;
            NavigateTo(url);
        }

        private void NavigateTo(string url)
        {
            _processStarter.StartProcess(url);
        }

        #endregion
    }
}
