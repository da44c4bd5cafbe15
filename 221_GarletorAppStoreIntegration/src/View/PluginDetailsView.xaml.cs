/*
 * Plugin details window that sizes itself relative to the primary screen and shows the description
 * and changelog HTML in two WebView2 wrappers. Window_Loaded caches the view model, and each
 * browser's Loaded handler then reads its HTML from it, so those handlers rely on it being set
 * first. Each wrapper gets its CoreWebView2 created on first use, with BrowserScript registered to
 * run in every new document before the HTML string is navigated to.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.AppStoreIntegration.ViewModel;
using Garletor.Platform.UI.WebView;

namespace Garletor.AppStoreIntegration.View
{
	public partial class PluginDetailsView
	{
		private PluginDetailsViewModel _dataContext;

		/// <summary>
		/// Script run on each new document: it blocks the context menu, and once the document is
		/// interactive it injects a style sheet, hides footer elements, and shows the page
		/// scrollbar only while the mouse is over the document.
		/// </summary>
		internal const string BrowserScript = @"
document.oncontextmenu = (e) => {
    return false;
};

document.onreadystatechange = () => {
    if (document.readyState !== 'interactive') {
        return;
    }

    const style = document.createElement('style');
    style.textContent = `
        html, body {
            font-family: system-ui, -apple-system, 'Segoe UI', Roboto, 'Helvetica Neue', Arial, 'Noto Sans', 
                         'Liberation Sans', sans-serif, 'Apple Color Emoji', 'Segoe UI Emoji', 
                         'Segoe UI Symbol', 'Noto Color Emoji';
            background: #ffffff;
            overflow: hidden;
            scrollbar-gutter: stable;
        }

        footer {
            visibility: collapse;
            padding: 0px;
            position: fixed;
            background: #ffffff;
        }

        ::-webkit-scrollbar {
            width: 12px;
            height: 12px;
        }

        ::-webkit-scrollbar-track {
            background: #f1f1f1;
        }

        ::-webkit-scrollbar-thumb {
            background: #888;
        }

        ::-webkit-scrollbar-thumb:hover {
            background: #555;
        }

        scrollbar-color: #888 #f1f1f1;
        scrollbar-width: thin;
    `;

    document.head.appendChild(style);

    const footers = document.getElementsByTagName('footer');
    for (const footerElement of footers) {
        footerElement.style.visibility = 'collapse';
        footerElement.style.padding = '0px';
        footerElement.style.position = 'fixed';
        footerElement.style.background = '#ffffff';
    }

    document.addEventListener('mouseenter', () => {
        document.documentElement.style.overflow = 'auto';
    });

    document.addEventListener('mouseleave', () => {
        document.documentElement.style.overflow = 'hidden';
    });
};
";

		public PluginDetailsView()
		{
			InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			_dataContext = DataContext as PluginDetailsViewModel;
			AdjustWindowSizeAndPosition();
		}

		private void AdjustWindowSizeAndPosition()
		{
			var screenWidth = SystemParameters.PrimaryScreenWidth;
			var screenHeight = SystemParameters.PrimaryScreenHeight;

			// The window takes 30% of screen width and 70% of screen height and is centered; on
			// 1920x1080 that is 576 by 756 at left 672, top 162.
			var windowWidth = screenWidth * 0.3;
			var windowHeight = screenHeight * 0.7;

			Width = windowWidth;
			Height = windowHeight;

			var left = (screenWidth - windowWidth) / 2;
			var top = (screenHeight - windowHeight) / 2;

			Left = left;
			Top = top;
		}

		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				case Key.Escape:
				{
					Close();
					break;
				}

				// The bitwise test requires Ctrl but allows extra modifiers, so Ctrl+Shift+W also
				// closes the window.
				case Key.W when (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control:
				{
					Close();
					break;
				}
			}
		}

		private async void DescriptionWebBrowser_LoadedAsync(object sender, RoutedEventArgs e)
		{
			await InitializeWebViewAsync(DescriptionWebBrowser, _dataContext.Description);
		}

		private async void ChangelogWebBrowser_LoadedAsync(object sender, RoutedEventArgs e)
		{
			await InitializeWebViewAsync(ChangelogWebBrowser, _dataContext.Changelog);
		}

		private async Task InitializeWebViewAsync(WebViewWrapper webViewWrapper, string htmlContent)
		{
			// Core creation and script registration happen once per wrapper; a later Loaded on the
			// same wrapper goes straight to navigation.
			if (webViewWrapper.CoreWebView2 is null)
			{
				await webViewWrapper.EnsureCoreWebView2Async();
				// Registered before NavigateToString, so the script applies to the navigated HTML.
				await webViewWrapper.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(BrowserScript);
			}

			// Null HTML falls back to the localized no-info text; an empty string is passed
			// through unchanged.
			htmlContent ??= StringResources.PluginDetailsView_NoInfo;
			webViewWrapper.CoreWebView2.NavigateToString(htmlContent);
		}
	}
}
