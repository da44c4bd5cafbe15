using System;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Web.WebView2.Core;

namespace Garletor.Platform.UI.WebView
{
	/// <summary>
	/// The application's web view: a WebView2 control that signs in with the Windows account when
	/// asked to, disposes itself when it leaves the window unless told not to, and hands on the
	/// web requests its callers filter for.
	/// </summary>
	public class WebViewWrapper : Microsoft.Web.WebView2.Wpf.WebView2
	{
		private EventHandler<CoreWebView2WebResourceRequestedEventArgs> _webResourceRequested;

		public WebViewWrapper()
		{
			Unloaded += WebViewWrapper_Unloaded;
		}

		/// <summary>
		/// Raised for every request that matches a filter set with <see cref="SetWebResourceRequestedFilter"/>.
		/// </summary>
		public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested
		{
			add
			{
				_webResourceRequested += value;
				if (CoreWebView2 != null)
				{
					CoreWebView2.WebResourceRequested += value;
				}
			}
			remove
			{
				_webResourceRequested -= value;
				if (CoreWebView2 != null)
				{
					CoreWebView2.WebResourceRequested -= value;
				}
			}
		}

		/// <summary>
		/// Whether the web view signs in to sites with the account the user signed in to Windows
		/// with; read when the web view is created.
		/// </summary>
		public bool AllowSingleSignOnUsingOSPrimaryAccount { get; set; }

		/// <summary>
		/// Whether the control disposes itself when it is unloaded; a view that shows it again
		/// sets this to false and disposes it itself.
		/// </summary>
		public bool IsSelfDisposing { get; set; } = true;

		/// <summary>
		/// The web view's core, where scripts run; null until the web view is created.
		/// </summary>
		public CoreWebView2 WebView2 => CoreWebView2;

		/// <summary>
		/// The address of the page shown.
		/// </summary>
		public Uri Uri => Source;

		/// <summary>
		/// Creates the web view, in an environment that signs in with the Windows account when
		/// <see cref="AllowSingleSignOnUsingOSPrimaryAccount"/> is set.
		/// </summary>
		public new async Task EnsureCoreWebView2Async()
		{
			if (CoreWebView2 != null)
			{
				return;
			}

			var options = new CoreWebView2EnvironmentOptions
			{
				AllowSingleSignOnUsingOSPrimaryAccount = AllowSingleSignOnUsingOSPrimaryAccount
			};
			var environment = await CoreWebView2Environment.CreateAsync(null, null, options);
			await base.EnsureCoreWebView2Async(environment);

			if (_webResourceRequested != null)
			{
				CoreWebView2.WebResourceRequested += _webResourceRequested;
			}
		}

		/// <summary>
		/// Passes the requests for the given URI pattern and kind of resource to <see cref="WebResourceRequested"/>.
		/// </summary>
		public void SetWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
		{
			CoreWebView2.AddWebResourceRequestedFilter(uri, resourceContext);
		}

		/// <summary>
		/// Goes to the address; before the web view exists, it is taken as the address to start at.
		/// </summary>
		public void NavigateTo(string url)
		{
			if (CoreWebView2 != null)
			{
				CoreWebView2.Navigate(url);
			}
			else
			{
				Source = new Uri(url);
			}
		}

		private void WebViewWrapper_Unloaded(object sender, RoutedEventArgs e)
		{
			if (IsSelfDisposing)
			{
				Dispose();
			}
		}
	}
}
