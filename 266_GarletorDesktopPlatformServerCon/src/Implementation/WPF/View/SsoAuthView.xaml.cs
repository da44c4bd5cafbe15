using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Web.WebView2.Core;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
	internal partial class SsoAuthView : UserControl
	{
		private SsoAuthViewModel _viewModel;
		private string _ssoProviderToken;
		/// <summary>
		/// Set once cookie data has been extracted successfully. After that, later requests no
		/// longer read cookies.
		/// </summary>
		private bool _extracted;

		public SsoAuthView()
		{
			InitializeComponent();
			_extracted = false;
			// Lets WebView2 sign in silently with the Windows primary account.
			ssoWebBrowser.AllowSingleSignOnUsingOSPrimaryAccount = true;
		}

		private async void SsoLogon_OnLoaded(object sender, RoutedEventArgs e)
		{
			_viewModel = DataContext as SsoAuthViewModel;

			await InitializeWebViewAsync(_viewModel.Uri ?? "about:blank");
		}

		private async Task InitializeWebViewAsync(string uri)
		{
			// The core and its handlers are set up only on the first load. Later Loaded events
			// only navigate, so the handlers are never attached twice.
			if (ssoWebBrowser.CoreWebView2 == null)
			{
				await ssoWebBrowser.EnsureCoreWebView2Async();

				// Every request goes to the handler so that the token exchange post can be caught.
				ssoWebBrowser.SetWebResourceRequestedFilter("*", CoreWebView2WebResourceContext.All);
				ssoWebBrowser.WebResourceRequested += CoreWebView2_WebResourceRequested;
				ssoWebBrowser.CoreWebView2.ServerCertificateErrorDetected += CoreWebView2_ServerCertificateErrorDetected;
			}

			ssoWebBrowser.CoreWebView2.Navigate(uri);
		}

		private void CoreWebView2_ServerCertificateErrorDetected(object sender, CoreWebView2ServerCertificateErrorDetectedEventArgs e)
		{
			_viewModel?.HandleCertificateError(e);
		}

		private async void CoreWebView2_WebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
		{
			var uri = e.Request.Uri;
			// Any URL containing tokenexchange, in any letter case, counts as the token exchange.
			var isToken = uri.ToLower().Contains("tokenexchange");
			var postData = e.Request.Content;

			if (isToken && postData != null)
			{
				var data = new byte[postData.Length];
				postData.Read(data, 0, data.Length);
				_ssoProviderToken = _viewModel.StealSAMLDataFromTokenExchange(data);
			}

			// The cookies for the request URL are joined like a Cookie header, for example "a=1;
			// b=2".
			if (_ssoProviderToken != null && !_extracted)
			{
				var cookies = await ssoWebBrowser.CoreWebView2.CookieManager.GetCookiesAsync(uri);
				var cookieString = string.Join("; ", cookies.Select(c => string.Join("=", c.Name, c.Value)));
				_extracted = _viewModel.ExtractAutenthicationDataFromCookie(cookieString, _ssoProviderToken);
			}
		}

		private async void SsoWebBrowser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
		{
			// Moves the page body up by 170 pixels after every navigation.
			await SetTopAsync(-170).ConfigureAwait(false);
		}

		private async Task SetTopAsync(int top)
		{
			var jsScript = $"document.body.style.top='{top}px';";
			var result = await ssoWebBrowser.CoreWebView2.ExecuteScriptAsync(jsScript).ConfigureAwait(false);
		}
	}
}
