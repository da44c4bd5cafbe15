/*
 * Hosts the WebView2 login page and connects it to LoginAuth0ViewModel through DataContext. On
 * load it creates the browser core, registers a page script, clears cookies when the view model
 * asks, and navigates to the view model's Uri. Every navigation start is reported to the view
 * model. Navigation to the redirect address is cancelled, and its authorization code is passed to
 * the view model instead. The browser is released in Dispose.
 */
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.UI.WebView;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public partial class LoginAuth0View : IDisposable
    {
        private readonly ILogger<LoginAuth0View> _log;

        /// <summary>
        /// Runs in every new document. It blocks the context menu and, once the page is
        /// interactive, paints html elements white and collapses footers.
        /// </summary>
        internal const string BrowserScript = @"
            document.oncontextmenu = (e) => { return false; };
            document.onreadystatechange = () => {
                if (document.readyState != 'interactive') { return; }
                for (const htmlElement of document.getElementsByTagName('html')) {
                    htmlElement.style.background = '#ffffff';
                }
                for (const footerElement of document.getElementsByTagName('footer')) {
                    footerElement.style.visibility = 'collapse';
                    footerElement.style.padding = '0px';
                    footerElement.style.position = 'fixed';
                    footerElement.style.background = '#ffffff';
                }
            };";

        public LoginAuth0View()
        {
            InitializeComponent();

            //Manage SSO via native API that uses OS identity.
            LoginWebBrowser.AllowSingleSignOnUsingOSPrimaryAccount = true;
            LoginWebBrowser.IsSelfDisposing = false;

            _log = StudioPluginManager.Resolve<ILogger<LoginAuth0View>>();
            _log.LogInformation("Auth0 view created");
        }

        /// <summary>
        /// Null when DataContext is not a LoginAuth0ViewModel, which the null-conditional calls
        /// below allow for.
        /// </summary>
        public LoginAuth0ViewModel ViewModel => DataContext as LoginAuth0ViewModel;

        public void Dispose()
        {
            LoginWebBrowser.Dispose();
            _log.LogInformation("Auth0 view disposed");
        }

        /// <summary>
        /// Every URI is reported first, including the redirect. The method returns true only for
        /// the redirect prefix, after its code has been taken from the query, so the caller cancels
        /// that navigation.
        /// </summary>
        internal bool HandleNavigationStarting(string? uri)
        {
            var result = false;
            ViewModel?.CheckUriStates(uri);
            if (uri?.StartsWith("https://www.auth-redirect.example/") == true)
            {
                result = true;
                ViewModel?.ExtractAuthorizationCode(new Uri(uri, UriKind.Absolute));
            }

            return result;
        }

        private async System.Threading.Tasks.Task InitializeWebViewAsync(string uri)
        {
            // The core is created and the script registered only on the first load, so loading the
            // control again does not register the script twice.
            if (LoginWebBrowser.CoreWebView2 == null)
            {
                await LoginWebBrowser.EnsureCoreWebView2Async();
                // Register the script to run before any page scripts
                var scriptId = await LoginWebBrowser.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(BrowserScript);
            }

            // The flag is reset after clearing, so cookies are wiped once for each request.
            if (ViewModel.NeedsClearingCookies)
            {
                LoginWebBrowser.CoreWebView2.CookieManager.DeleteAllCookies();
                ViewModel.NeedsClearingCookies = false;
            }

            _log.LogInformation("WebView2 initialized");
            LoginWebBrowser.CoreWebView2.Navigate(uri);
        }

        /// <summary>
        /// Because this is an async void event handler, failures are caught here; any error during
        /// setup or navigation is only logged.
        /// </summary>
        private async void LoginWebBrowser_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                await InitializeWebViewAsync(ViewModel.Uri ?? "about:blank");
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "WebView2 initialization failed");
            }
        }

        private void LoginWebBrowser_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            // Setting Cancel to true stops WebView2 from loading the redirect URI.
            e.Cancel = HandleNavigationStarting(e.Uri);
        }
    }
}
