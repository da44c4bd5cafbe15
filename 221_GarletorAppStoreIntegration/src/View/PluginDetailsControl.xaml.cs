/*
 * Shows the selected plugin's description, or its changelog when an update is shown, as an HTML
 * string in a WebView2 browser. On load it takes the view model from DataContext and subscribes to
 * its NavigateToSelectedPlugin event and to the restart event. Only then does it create the
 * browser core and render the HTML. Later selection changes re-render the same way. Navigations to
 * a URI with a host are cancelled, and those using http or https are passed to Process.Start.
 * Before a restart the browser is disposed.
 */
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Web.WebView2.Core;
using Garletor.AppStoreIntegration.Model.Entities;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.ViewModel;
using Garletor.AppStoreIntegration.ViewModel.Interfaces;
using Garletor.Desktop.IntegrationApi.Events;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Platform.Intefaces.Events;

namespace Garletor.AppStoreIntegration.View
{
    /// <summary>
    /// Interaction logic for PluginDetailsControl.xaml
    /// </summary>
    public partial class PluginDetailsControl
    {
        #region Fields

        private PluginDetailsControlViewModel _viewModel;

        #endregion

        public PluginDetailsControl()
        {
            InitializeComponent();
        }

        private async void pluginDetails_OnLoaded(object sender, RoutedEventArgs e)
        {
           
            // This must be set before GetDescription runs, because GetDescription reads
            // SelectedPlugin from it.
            _viewModel = DataContext as PluginDetailsControlViewModel;
            _viewModel.NavigateToSelectedPlugin += OnNavigateToSelectedPlugin;

            //When the application is about to restart, dispose the webview to close the browser
            _viewModel.EventAggregator.GetEvent<OnBeforeStudioRestart>()
                .Subscribe(WebView2ExplicitShutdown);

            // A null description becomes an empty string, so NavigateToString always receives a
            // string.
            await InitializeWebView(GetDescription() ?? string.Empty);
        }

        private async Task InitializeWebView(string html)
        {
            // The core is created only once, so a reload of the control reuses an existing browser
            // core.
            if (pluginDetailsWebBrowser.CoreWebView2 == null)
            {
                await pluginDetailsWebBrowser.EnsureCoreWebView2Async();
            }

            pluginDetailsWebBrowser.NavigateToString(html);
        }

        private void OnNavigateToSelectedPlugin(object sender, EventArgs e)
        {
            pluginDetailsWebBrowser.NavigateToString(GetDescription() ?? string.Empty);
        }

        private void pluginDetailsWebBrowser_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {

            // URIs with an empty host stay in the control. Any URI with a host is cancelled here.
            var uri = new Uri(e.Uri, UriKind.Absolute);
            e.Cancel = false;
            
            if (!string.IsNullOrEmpty(uri.Host))
            {
                e.Cancel = true;

                if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    // Opens the link outside the control, passing the URL string exactly as it was
                    // received.
                    Process.Start(uri.OriginalString);
                }
            }
        }

        /// <summary>
        /// Explicitly closes the browser before the application restarts
        /// </summary>
        private void WebView2ExplicitShutdown(OnBeforeStudioRestart obj)
        {
            pluginDetailsWebBrowser.Dispose();
        }

        private string GetDescription()
        {
            // The result is null when nothing is selected. When an update is shown it is the
            // changelog, which may also be null. Otherwise it is the plain description.
            var plugin = _viewModel.SelectedPlugin;

            if (plugin == null)
            {
                return null;
            }

            if (plugin.IsUpdateVisible)
            {
                return plugin.LatestVersionOnAppstore?.Changelog;
            }

            return plugin.Description;
        }
    }
}
