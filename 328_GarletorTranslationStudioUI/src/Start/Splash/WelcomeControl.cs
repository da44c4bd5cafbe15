/*
 * Shows the start page as a WinForms control: a WebView2 browser displays local welcome HTML
 * pages, and a WPF file drop zone sits over the home page. The constructor picks a tab
 * configuration XML for the UI language, falling back to English, then points the browser at
 * index.htm and builds the drop zone with a "browse" link cut out of a bracketed resource string.
 * Navigation handlers keep the browser on the tab pages and send other URIs to the operating
 * system. When navigation completes, the menu labels are rewritten by script and each tab
 * refreshes itself. Dropped or browsed files go to the welcome proxy, a dialog is shown, and then
 * the proxy's file list is cleared.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Garletor.Platform.UI.WebView;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.UI.Start.RSS;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DataFormats = System.Windows.Forms.DataFormats;
using Image = System.Windows.Controls.Image;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    [ExcludeFromCodeCoverage]
    public class WelcomeControl : System.Windows.Forms.UserControl, Desktop.Platform.IInternalUIControl
    {
        /// <summary>
        /// Internal so the nested tab constructors can read it, which is why it must be assigned
        /// before any tab is created.
        /// </summary>
        internal readonly TabConfiguration _tabConfiguration;

        private readonly IWelcomeProxy _welcomeProxy;
        private readonly WebViewWrapper _webViewWrapper;
        /// <summary>
        /// The initializer keeps the list non-null until the constructor replaces it with the four
        /// tab pages.
        /// </summary>
        private readonly List<WelcomeTabPage> _tabs = new List<WelcomeTabPage>();

        /// <summary>
        /// WPF grid hosted in DragDropHost; NavigationStarting shows it only while the home page is
        /// the target.
        /// </summary>
        private readonly Grid _dragDropZone;
        private readonly WelcomeTabPage _home;
        private readonly WelcomeTabPage _getStarted;
        private readonly WelcomeTabPage _latestNews;
        private readonly WelcomeTabPage _moreResources;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger<WelcomeControl> _log;

        public WelcomeControl(string currentTwoLetterIsoLanguageName, ILoggerFactory loggerFactory, IWelcomeProxy welcomeProxy, IRssFeedWrapper rssFeedWrapper)
        {
            _loggerFactory = loggerFactory;
            _log = _loggerFactory.CreateLogger<WelcomeControl>();
            // Must run before the host assignments below, because it creates both ElementHost
            // instances.
            InitializeComponent();

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            var welcomeFolderName = "Welcome";
            // For example, with "de" it tries Welcome\tab_configuration_de.xml and then
            // tab_configuration_en.xml; if neither exists an error is logged and the empty path is
            // still passed to TabConfiguration.
            if (!TryGetTabConfigurationXmlPath(welcomeFolderName, currentTwoLetterIsoLanguageName, out string tabConfigurationPath) &&
                !TryGetTabConfigurationXmlPath(welcomeFolderName, "en", out tabConfigurationPath))
            {
                tabConfigurationPath = string.Empty;
                _log.LogError("Cannot find any welcome tab configuration xml.");
            }

            // WPF wrapper around WebView2, placed inside the WinForms ElementHost that fills the
            // control.
            _webViewWrapper = new WebViewWrapper();
            WelcomeBrowserHost.Child = _webViewWrapper;
            AutomationProperties.SetAutomationId(_webViewWrapper, "WelcomeControl_WebViewWrapper_Root");

            var urlToNavigate = $"file://{baseDirectory}{welcomeFolderName}\\index.htm";
            // We want to wait for the command completed to update the content (e.g. navbar)
            _webViewWrapper.Loaded += WebViewWrapper_Loaded;
            // Handlers are attached before NavigateTo so that the first navigation also passes
            // through the NavigationStarting filter and the completion update.
            _webViewWrapper.NavigationStarting += WebViewWrapper_NavigationStarting;
            _webViewWrapper.NavigationCompleted += WebViewWrapper_NavigationCompleted;
            _webViewWrapper.WebMessageReceived += WebViewWrapper_WebMessageReceived;
            _webViewWrapper.NavigateTo(urlToNavigate);

            // A transparent brush, unlike a null background, lets WPF hit-test the whole grid, so
            // drag events fire anywhere inside it and not only over its children.
            _dragDropZone = new Grid() { Background = System.Windows.Media.Brushes.Transparent };
            AutomationProperties.SetAutomationId(_dragDropZone, "WelcomeControl_Grid_DragDropZone");
            DragDropHost.Child = _dragDropZone;

            // Dashed gray border with dashes and gaps of 4 units each.
            _dragDropZone.Children.Add(new System.Windows.Shapes.Rectangle()
            {
                Stroke = System.Windows.Media.Brushes.Gray,
                StrokeThickness = 1,
                StrokeDashArray = new System.Windows.Media.DoubleCollection(new double[] { 4, 4 }),
                SnapsToDevicePixels = true
            });

            var panel = new StackPanel()
            {
                Orientation = System.Windows.Controls.Orientation.Horizontal,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            _dragDropZone.Children.Add(panel);

            panel.Children.Add(new Image()
            {
                Height = 32,
                Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Welcome/images/folder_into.png", UriKind.Absolute)),
                Margin = new Thickness(20)
            });

            var message = new TextBlock()
            {
                FontSize = 22,
                Foreground = System.Windows.SystemColors.HotTrackBrush,
                VerticalAlignment = System.Windows.VerticalAlignment.Center
            };
            panel.Children.Add(message);

            // Example: "Drop files here or [browse]" gives the run "Drop files here or ", a
            // hyperlink "browse" and an empty trailing run. Without a complete bracket pair, the
            // whole text becomes one plain run.
            var text = StringResources.DragDrop_DragAndDropFiles;
            var linkStartIndex = GetLinkStartIndex(text);
            var linkEndIndex = GetLinkEndIndex(text, linkStartIndex);
            // GetLinkEndIndex is called even when no start bracket was found, so both indexes must
            // be checked here.
            if (linkStartIndex >= 0 && linkEndIndex >= 0)
            {
                message.Inlines.Add(new Run(text.Substring(0, linkStartIndex)));

                // The length excludes both bracket characters, so only the text between them
                // becomes the link.
                var hyperlink = new Hyperlink(new Run(text.Substring(linkStartIndex + 1, linkEndIndex - linkStartIndex - 1)));
                hyperlink.Click += BrowseHyperlink_Click;
                AutomationProperties.SetAutomationId(hyperlink, "WelcomeControl_Hyperlink_Browse");
                message.Inlines.Add(hyperlink);

                message.Inlines.Add(new Run(text.Substring(linkEndIndex + 1)));
            }
            else
            {
                message.Inlines.Add(new Run(text));
            }

            _dragDropZone.AllowDrop = true;
            _dragDropZone.DragOver += _dragDropZone_DragOver;
            _dragDropZone.Drop += _dragDropZone_Drop;
            _welcomeProxy = welcomeProxy;
            // Tab construction below reads this field and _webViewWrapper, so this assignment has
            // to come first.
            _tabConfiguration = new TabConfiguration(tabConfigurationPath);
            _home = new WelcomeControl.HomeTab(this);
            _getStarted = new WelcomeControl.GetStartedTab(this);
            _moreResources = new WelcomeControl.MoreResourcesTab(this);
            // The news tab starts loading its RSS feed from inside its own constructor.
            _latestNews = new WelcomeControl.LatestNewsTab(this, _loggerFactory, rssFeedWrapper);
            _tabs = new List<WelcomeTabPage>()
            {
                this._home,
                this._getStarted,
                this._moreResources,
                this._latestNews
            };
        }

        /// <summary>
        /// Finds an ASCII '[' and, failing that, the full-width '［' used in some translations.
        /// Returns -1 for null or empty text, or when neither bracket is present.
        /// </summary>
        private int GetLinkStartIndex(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }

            int linkStartIndex = text.IndexOf('[');
            if (linkStartIndex < 0)
            {
                return text.IndexOf('［');
            }

            return linkStartIndex;
        }

        /// <summary>
        /// Searches for the closing bracket, ASCII first and then full-width, only after
        /// startIndex; a startIndex of -1 makes the search start at position 0.
        /// </summary>
        private int GetLinkEndIndex(string text, int startIndex)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }

            int linkEndIndex = text.IndexOf(']', startIndex + 1);
            if (linkEndIndex < 0)
            {
                return text.IndexOf('］', startIndex + 1);
            }

            return linkEndIndex;
        }

        /// <summary>
        /// async void handler: initialization errors are caught and logged here because nothing
        /// awaits this method.
        /// </summary>
        private async void WebViewWrapper_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                await _webViewWrapper.EnsureCoreWebView2Async();
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "Error initializing WebView2");
            }
        }

        private void _dragDropZone_DragOver(object sender, System.Windows.DragEventArgs e)
        {
            // Offers a copy effect only for file-list drops; null data or other formats are
            // refused.
            e.Effects = e.Data?.GetDataPresent(DataFormats.FileDrop) == true
                ? System.Windows.DragDropEffects.Copy
                : System.Windows.DragDropEffects.None;
        }

        /// <summary>
        /// Each dropped path is added without a codepage, and the dialog opens only if at least one
        /// path was dropped.
        /// </summary>
        private void _dragDropZone_Drop(object sender, System.Windows.DragEventArgs e)
        {
            var files = (string[])e.Data?.GetData(DataFormats.FileDrop);
            if (files == null || !files.Any())
            {
                return;
            }

            foreach (var file in files)
            {
                _welcomeProxy.AddExistingFile(file, null);
            }

            ShowWelcomeFilesDialog();
        }

        private void BrowseHyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The codepage chosen in the selection dialog applies to every selected file; a null
            // codepage passes a null name.
            var files = _welcomeProxy.SelectFiles(out Core.Globalization.Codepage codepage);
            if (files == null || !files.Any())
            {
                return;
            }

            foreach (var file in files)
            {
                _welcomeProxy.AddExistingFile(file, codepage?.Name);
            }

            ShowWelcomeFilesDialog();
        }

        /// <summary>
        /// Modal: the proxy's Files list is cleared only after the dialog closes, so the next drop
        /// or browse starts from an empty list.
        /// </summary>
        private void ShowWelcomeFilesDialog()
        {
            var dialog = new WelcomeFilesDialog() { Proxy = _welcomeProxy };
            dialog.ShowDialog();
            _welcomeProxy.Files.Clear();
        }

        private bool TryGetTabConfigurationXmlPath(string welcomeFolderName, string language, out string tabConfigurationPath)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // Builds the path from the application base directory, for example
            // ...\Welcome\tab_configuration_en.xml, and only checks whether the file exists.
            tabConfigurationPath = $"{baseDirectory}{welcomeFolderName}\\tab_configuration_{language}.xml";
            return File.Exists(tabConfigurationPath);
        }

        /// <summary>
        /// Does nothing unless the browser exists and the loaded URI belongs to one of the tabs.
        /// Otherwise it replaces the four menu labels with localized text, then updates the tabs
        /// one after another in list order. Errors are logged because this is an async void
        /// handler.
        /// </summary>
        private async void WebViewWrapper_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
                if (_webViewWrapper?.WebView2 == null)
                {
                    return;
                }

                if (!_tabs.Any(tab => tab.IsCurrentPage(_webViewWrapper.Uri)))
                {
                    return;
                }

                await UpdateElementAsync("HomeMenu", StringResources.Welcome_Home);
                await UpdateElementAsync("GetStarted", StringResources.Welcome_GetStarted);
                await UpdateElementAsync("MoreResources", StringResources.Welcome_MoreResources);
                await UpdateElementAsync("LatestNews", StringResources.Welcome_LatestNews);

                foreach (var tab in _tabs)
                {
                    await tab.UpdateAsync();
                }
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "Error refreshing WebView2 content");
            }
        }

        /// <summary>
        /// Single quotes are escaped so the text stays inside the JavaScript string literal. A null
        /// html concatenates as empty, which clears the element, while a null id skips the script
        /// entirely.
        /// </summary>
        private async Task UpdateElementAsync(string htmlElementId, string html)
        {
            if (htmlElementId == null)
            {
                return;
            }

            var script = "document.getElementById('" + htmlElementId + "').innerHTML = '"
                + html?.Replace("'", "\\'")
                + "';";
            string result = await _webViewWrapper.WebView2.ExecuteScriptAsync(script);
        }

        /// <summary>
        /// Tab pages are allowed to load, and the drop zone is shown only on the home page. Any
        /// other URI is cancelled. One with a host is handed to Process.Start, and an existing
        /// local file is opened the same way. A missing file only logs a warning. Hostless URIs
        /// that are not files are allowed to continue.
        /// </summary>
        private void WebViewWrapper_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            Uri uri = new Uri(e.Uri, UriKind.Absolute);
            if (!_tabs.Any(tab => tab.IsCurrentPage(uri)))
            {
                e.Cancel = true;

                if (!string.IsNullOrEmpty(uri.Host))
                {
                    System.Diagnostics.Process.Start(uri.ToString());
                }
                else
                {
                    if (uri.IsFile)
                    {
                        if (File.Exists(uri.LocalPath))
                        {
                            System.Diagnostics.Process.Start(uri.LocalPath);
                        }
                        else
                        {
                            var message = $"File is missing: {uri.LocalPath}";
                            _log.LogWarning(message);
                        }
                    }
                    else
                    {
                        // Undoes the cancel set above, so such URIs load inside the browser.
                        e.Cancel = false;
                    }
                }
            }
            else
            {
                DragDropHost.Visible = _home.IsCurrentPage(uri);
            }
        }

        private void WebViewWrapper_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            // Each known message string from the page runs the matching proxy command; unknown
            // strings are ignored.
            string msg = e.TryGetWebMessageAsString();
            switch (msg)
            {
                case "NewProject":
                    _welcomeProxy.NewProject();
                    break;
                case "OpenDocument":
                    _welcomeProxy.OpenDocument();
                    break;
                case "OpenPackage":
                    _welcomeProxy.OpenPackage();
                    break;
                case "OpenGroupShareProject":
                    _welcomeProxy.OpenGroupShareProject();
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing; the null check covers the case where it
        /// was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// DragDropHost is added first, so it sits above the browser in z-order. It starts hidden,
        /// is anchored over the browser's top area and is revealed by NavigationStarting.
        /// </summary>
        private void InitializeComponent()
        {
            WelcomeBrowserHost = new ElementHost();
            DragDropHost = new ElementHost();
            SuspendLayout();
            // 
            // WelcomeBrowserHost
            // 
            WelcomeBrowserHost.Dock = DockStyle.Fill;
            WelcomeBrowserHost.Location = new System.Drawing.Point(0, 0);
            WelcomeBrowserHost.Margin = new Padding(30);
            WelcomeBrowserHost.Name = "WelcomeBrowserHost";
            WelcomeBrowserHost.Size = new System.Drawing.Size(890, 446);
            WelcomeBrowserHost.TabIndex = 9;
            // 
            // DragDropHost
            // 
            DragDropHost.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            DragDropHost.Location = new System.Drawing.Point(20, 60);
            DragDropHost.Margin = new Padding(30);
            DragDropHost.Name = "DragDropHost";
            DragDropHost.Size = new System.Drawing.Size(850, 90);
            DragDropHost.TabIndex = 8;
            DragDropHost.Visible = false;
            // 
            // WelcomeControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(DragDropHost);
            Controls.Add(WelcomeBrowserHost);
            Name = "WelcomeControl";
            Size = new System.Drawing.Size(890, 446);
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private ElementHost WelcomeBrowserHost;
        private ElementHost DragDropHost;

        /// <summary>
        /// Binds the getting-started page to the shared web view and tab configuration, with no
        /// behaviour beyond the base class.
        /// </summary>
        internal class GetStartedTab : WelcomeTabPage
        {
            public GetStartedTab(WelcomeControl welcomeControl)
                : base(welcomeControl._webViewWrapper, welcomeControl._tabConfiguration, "GettingStarted", "get-started.htm", "Content")
            {
            }
        }

        internal class HomeTab : WelcomeTabPage
        {
            public HomeTab(WelcomeControl welcomeControl)
                : base(welcomeControl._webViewWrapper, welcomeControl._tabConfiguration, "Home", "index.htm", "Content")
            {
            }

            /// <summary>
            /// Each feature the licence forbids has both its image link and its title link
            /// disabled, which covers three features.
            /// </summary>
            protected override async Task AfterUpdateAsync()
            {
                // We need to disable elements for not supported functionality

                // Project creation
                if (!LicenseUtils.AllowProjectCreation)
                {
                    await DisableElementAsync("NewProject_imgLink");
                    await DisableElementAsync("NewProject_titleLink");
                }

                // Open Document
                if (!LicenseUtils.AllowOpenDocument)
                {
                    await DisableElementAsync("OpenDocument_imgLink");
                    await DisableElementAsync("OpenDocument_titleLink");
                }

                // Open remote project
                if (!LicenseUtils.AllowOpenRemoteProject)
                {
                    await DisableElementAsync("OpenGroupShare_imgLink");
                    await DisableElementAsync("OpenGroupShare_titleLink");
                }
            }

            /// <summary>
            /// Removes any existing "disabled" text from the classname attribute before appending "
            /// disabled", so repeated updates do not stack the marker. It also sets the licence
            /// message, with quotes escaped, as the tooltip. A missing element makes the script do
            /// nothing.
            /// </summary>
            private async Task DisableElementAsync(string elementId)
            {
                if (Browser?.WebView2 == null)
                {
                    return;
                }

                var script = @"
                    var element = document.getElementById('" + elementId + @"');
                    if (element) {
                        var className = element.getAttribute('classname');
                        element.setAttribute('classname', className.replace(""disabled"", '') + ' disabled');
                        element.setAttribute('title', '" + ProjectLicenseUtils.FeatureNotAvailableInCurrentlyLicensedEditionMessage.Replace("'", "\\'") + @"');
                    }";
                var result = await Browser.WebView2.ExecuteScriptAsync(script);
            }
        }

        internal class LatestNewsTab : WelcomeTabPage
        {
            private readonly ILogger<LatestNewsTab> _log;
            private readonly IRssFeedWrapper _rssFeedWrapper;

            /// <summary>
            /// Passes an empty tab name. The feed handler is attached before BeginLoad, so a load
            /// that finishes quickly still reaches OnRssFeedLoaded.
            /// </summary>
            public LatestNewsTab(WelcomeControl welcomeControl, ILoggerFactory loggerFactory, IRssFeedWrapper rssFeedWrapper)
                : base(welcomeControl._webViewWrapper, welcomeControl._tabConfiguration, string.Empty, "latest-news.htm", "Content")
            {
                _log = loggerFactory.CreateLogger<LatestNewsTab>();
                _rssFeedWrapper = rssFeedWrapper;
                _rssFeedWrapper.FeedLoaded += OnRssFeedLoaded;
                _rssFeedWrapper.BeginLoad();
            }

            /// <summary>
            /// Writes the feed only once it has loaded. Backslashes are escaped first, so the
            /// escapes added after them are not doubled. Quotes, CR and LF are then escaped so
            /// multi-line HTML fits one single-quoted literal; for example, it's&lt;LF&gt; becomes
            /// it\'s\n.
            /// </summary>
            protected override async Task UpdateAsync(string htmlId)
            {
                if (_rssFeedWrapper.HasFeedLoaded)
                {
                    var script = "document.getElementById('" + htmlId + "').innerHTML = '"
                                 + GetHTML(_rssFeedWrapper.Feed).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n")
                                 + "';";
                    string result = await Browser.WebView2.ExecuteScriptAsync(script);
                }
            }

            /// <summary>
            /// async void event handler: exceptions from the refresh are logged instead of escaping
            /// into the feed wrapper's event.
            /// </summary>
            private async void OnRssFeedLoaded(object sender, FeedEventArgs feedEventArgs)
            {
                try
                {
                    await this.UpdateAsync();
                }
                catch (Exception ex)
                {
                    _log.LogError(ex, "Error updating RSS feed.");
                }
            }

            /// <summary>
            /// Builds one div per feed item, containing a title link, a description and a posted
            /// line. Link, title and description are HTML-encoded, while the localized label and
            /// the date's default string form are inserted as they are.
            /// </summary>
            private string GetHTML(RssFeed rssFeed)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (RssItem item in rssFeed.Items)
                {
                    stringBuilder.Append("<div class='rssFeedItem'>")
                                 .AppendFormat("<p class='rssFeedTitle'><a href='{0}'>{1}</a></p>", WebUtility.HtmlEncode(GetLinkHref(Convert.ToString(item.Link))), WebUtility.HtmlEncode(Convert.ToString(item.Title)))
                                 .AppendFormat("<p class='rssFeedDescription'>{0}</p>", WebUtility.HtmlEncode(Convert.ToString(item.Description)))
                                 .AppendFormat("<p class='rssFeedPublishedDate'>{0}: {1}</p>", StringResources.LatestNews_Posted, item.PublishedDate)
                                 .Append("</div>");
                }

                return stringBuilder.ToString();
            }

            /// <summary>
            /// Keeps only absolute http or https links; anything else, such as a relative path or
            /// another scheme, yields an empty href.
            /// </summary>
            private static string GetLinkHref(string link)
            {
                return Uri.TryCreate(link, UriKind.Absolute, out Uri uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                    ? uri.AbsoluteUri
                    : string.Empty;
            }
        }

        /// <summary>
        /// Binds the more-resources page to the shared web view and tab configuration, with no
        /// behaviour beyond the base class.
        /// </summary>
        internal class MoreResourcesTab : WelcomeTabPage
        {
            public MoreResourcesTab(WelcomeControl welcomeControl)
                : base(welcomeControl._webViewWrapper, welcomeControl._tabConfiguration, "MoreResources", "more-resources.htm", "Content")
            {
            }
        }
    }
}
