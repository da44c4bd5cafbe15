/*
 * Fills one welcome tab inside a WebView2 page. UpdateAsync first checks that the browser shows
 * this tab's local HTML file. It then builds HTML from the named TabDescriptor, injects it into an
 * element by id through script, calls two page functions, and finally runs the AfterUpdateAsync
 * hook for subclasses.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Platform.UI.WebView;
using Garletor.TranslationStudio.UI.Start.Splash;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
	/// <summary>
	///   Base class for the pages on the start page. Handles calls to the browser and initializes
	///   the page content.
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WelcomeTabPage
	{
		private readonly string _htmlPageName;
		private readonly string _tabConfigurationName;
		private readonly string _htmlId;

		public WelcomeTabPage(WebViewWrapper browser, TabConfiguration tabConfiguration, string tabConfigurationName, string htmlPageName, string htmlId = "Content")
		{
			Browser = browser;
			TabConfiguration = tabConfiguration;
			_htmlPageName = htmlPageName;
			_tabConfigurationName = tabConfigurationName;
			_htmlId = htmlId;
		}

		protected WebViewWrapper Browser { get; private set; }

		protected TabConfiguration TabConfiguration { get; private set; }

		public async Task UpdateAsync()
		{
			// Skips the update when there is no browser or it shows another page, so scripts never
			// run against the wrong document.
			if (Browser == null || !IsCurrentPage(Browser.Uri))
			{
				return;
			}

			await UpdateAsync(_htmlId);
			await Browser.WebView2.ExecuteScriptAsync("hideNewProject();");

			await Browser.WebView2.ExecuteScriptAsync("prepareSpaceForDragDrop();");
			await AfterUpdateAsync();
		}

		public bool IsCurrentPage(System.Uri uri)
		{
			if (uri == null)
			{
				return false;
			}

			const string subDirectory = "Welcome";
			// For example, htmlPageName "Recent.html" matches a file URI whose local path ends in
			// Welcome\Recent.html, ignoring case. A URI with a host, such as a network share, does
			// not match.
			var htmlName = $"{subDirectory}\\{_htmlPageName}";
			return
			  uri.IsFile &&
			  string.IsNullOrEmpty(uri.Host) &&
			  uri.LocalPath.EndsWith(htmlName, System.StringComparison.InvariantCultureIgnoreCase);
		}


		protected virtual async Task UpdateAsync(string htmlId)
		{
			if (TabConfiguration.Tabs.TryGetValue(_tabConfigurationName, out TabDescriptor tabDescriptor))
			{
				// The HTML is placed inside a single-quoted script string, so single quotes are
				// escaped with a backslash. If the tab name is not configured, nothing is
				// injected.
				var command = "document.getElementById('" + htmlId + "').innerHTML = '" + GetHtml(tabDescriptor).Replace("'", "\\'") + "';";
				var x = await Browser.WebView2.ExecuteScriptAsync(command).ConfigureAwait(false);
			}
		}

		protected virtual async Task AfterUpdateAsync()
		{
			await Task.CompletedTask;
		}

		private string GetHtml(TabDescriptor tabDescriptor)
		{
			// An empty string here clears the target element.
			if (tabDescriptor is null)
			{
				return string.Empty;
			}

			// Uses the item layout when at least one section has items, and the empty-state layout
			// otherwise.
			var containsSectionWithItems = tabDescriptor.Sections.Any(s => s.Items.Count > 0);
			return containsSectionWithItems
			  ? new ItemsLayoutBuilder().GetHtml(tabDescriptor)
			  : new NoItemsLayoutBuilder().GetHtml(tabDescriptor);
		}
	}
}
