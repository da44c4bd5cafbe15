/*
 * WPF control that hosts a WebView2 browser showing the Language Cloud terminology pages. Its
 * constructor wires the view model's Navigate and ChangeParameters callbacks to the browser, then
 * subscribes to user and settings changes. Once initialization finishes it opens the default
 * termbase. A user or settings change resets the view model and either reloads the default
 * termbase or, when logged out, clears cookies and shows the authorization page. Public term
 * methods forward to the view model, and Dispose detaches the event handlers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Garletor.Desktop.Platform;
using Garletor.LanguageCloud.TerminologyProvider.Authentication;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.View;
using Garletor.Platform.UI.Extensions;
using Garletor.Platform.UI.WebView;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Terms
{
    /// <summary>
    /// Interaction logic for TermsViewer.xaml: displays the language cloud terminology provider web view
    /// </summary>
    public sealed partial class TermsViewer : UserControl, IInternalUIControl
    {
        private readonly ITermsViewModel _termsViewModel;
        private readonly IAuthenticationService _authenticationService;
        private readonly ILogger<TermsViewer> _logger;
        private bool _disposed;

        public TermsViewer(ITermsViewModel termsViewModel, IAuthenticationService authenticationService,
            ILogger<TermsViewer> logger)
        {
            // Subscribed before InitializeComponent so the handler is attached before the control
            // can raise Initialized.
            Initialized += OnTermsViewerInitialized;
            InitializeComponent();
            _termsViewModel = termsViewModel;
            // ChangeParameters updates the page's URL hash by script, which avoids reloading the
            // page.
            _termsViewModel.Navigate = url => { webView.NavigateTo(url); };
            _termsViewModel.ChangeParameters = scriptParameters =>
            {
                JavaScriptInjector.ChangeHashValue(webView.CoreWebView2, scriptParameters);
            };
            _logger = logger;
            _authenticationService = authenticationService;
            // Both subscriptions run UpdateBrowser and are removed in Dispose.
            _authenticationService.UserChanged += UpdateBrowser;

            LanguageCloudTerminologyProviderWinFormsUI.SettingsChanged += UpdateBrowser;
        }

        public void JumpToTerm(Entry entry)
        {
            _termsViewModel.JumpToTerm(entry);
        }

        public void AddTerm(string source, string target)
        {
            _termsViewModel.AddTerm(source, target);
        }

        public void AddAndEditTerm(Entry entry, string source, string target)
        {
            _termsViewModel.AddAndEditTerm(entry, source, target);
        }

        public void OpenTranslationToolkit()
        {
            _termsViewModel.OpenTranslationToolkit();
        }

        /// <summary>
        /// The continuation is scheduled on the UI synchronization context and runs even if
        /// initialization failed, because InitializeWebViewAsync catches and logs its exceptions.
        /// </summary>
        private async void OnTermsViewerInitialized(object sender, EventArgs e)
        {
            await InitializeWebViewAsync().ContinueWith((t) =>
            {
                webView.Dispatcher.BeginInvokeOrExecute(() => { _termsViewModel.NavigateToDefaultTermbase(); });
            }, TaskScheduler.FromCurrentSynchronizationContext()).ConfigureAwait(false);
        }

        private async Task InitializeWebViewAsync()
        {
            try
            {
                webView.AllowSingleSignOnUsingOSPrimaryAccount = true;
                // Disposal is left to this control's Dispose method.
                webView.IsSelfDisposing = false;
                await webView.EnsureCoreWebView2Async().ConfigureAwait(false);
                // Runs the injector's document-completed script after every finished navigation.
                webView.NavigationCompleted += (_, _) => { JavaScriptInjector.DocumentCompletedHandler(webView.CoreWebView2); };
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error initializing WebView2!");
            }
        }

        /// <summary>
        /// Marshalled to the browser's dispatcher because user and settings events may arrive on
        /// other threads.
        /// </summary>
        private void UpdateBrowser(object sender, EventArgs lEventArgs)
        {
            webView.Dispatcher.BeginInvokeOrExecute(() =>
            {
                _termsViewModel.HandleUserChanged();

                if (_authenticationService.IsLoggedIn())
                {
                    _termsViewModel.NavigateToDefaultTermbase();
                }
                else
                {
                    var url = _termsViewModel.GetAuthorizationUrl();
                    // Uses ?. so the step is skipped when the core browser has not been created
                    // yet.
                    webView.CoreWebView2?.CookieManager.DeleteAllCookies();
                    webView.NavigateTo(url);
                }
            });
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;

            webView.Dispose();

            if (_authenticationService != null)
            {
                _authenticationService.UserChanged -= UpdateBrowser;
            }

            LanguageCloudTerminologyProviderWinFormsUI.SettingsChanged -= UpdateBrowser;

            _disposed = true;
        }
    }
}
