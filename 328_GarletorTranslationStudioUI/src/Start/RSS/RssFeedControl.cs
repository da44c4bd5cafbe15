/*
 * Loads an RSS feed on a background worker and renders it as HTML in an embedded browser, or
 * renders the error that stopped it. BeginLoad needs Url set and starts the worker. DoWork picks a
 * source based on network state, tries the fallbacks in order, and stores either the feed or the
 * exception as its result. RunWorkerCompleted then runs on the thread that started the worker,
 * logs any failure and writes the page. The browser is locked against navigation, drops and its
 * context menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.UI.Start.RSS
{
    /// <summary>
    /// A control that can load and display an RSS-feed.
    /// </summary>
    public class RssFeedControl : UserControl
    {
        /// <summary>
        /// Used only when a load fails, to create a logger named after this control.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;

        private IContainer components;

        /// <summary>
        /// Instantiates a new RSS-feed control.
        /// </summary>
        public RssFeedControl(ILoggerFactory loggerFactory)
        {
            InitializeComponent();
            _loggerFactory = loggerFactory;

            // These settings come after InitializeComponent because that is where the browser
            // field is assigned; setting them earlier would dereference null.
            _webBrowser.AllowNavigation = false;
            _webBrowser.AllowWebBrowserDrop = false;
            _webBrowser.IsWebBrowserContextMenuEnabled = false;
        }

        /// <summary>
        /// Gets or sets the URL to the RSS-feed.
        /// </summary>
        [DefaultValue(null)]
        public string Url { get; set; }

        /// <summary>
        /// URLs to be used when the control is connected to the network, but was unable to load the feed.
        /// </summary>
        [DefaultValue(null)]
        public IList<string> ConnectedFallbackUrls { get; set; }

        /// <summary>
        /// URL to be used when the control is disconnected from the network.
        /// </summary>
        [DefaultValue(null)]
        public string DisconnectedFallbackUrl { get; set; }

        /// <summary>
        /// DefaultValue(true) only guides designer serialization; the auto-property still starts as
        /// false.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowDescriptions { get; set; }
        /// <summary>
        /// Asynchronously loads the RSS-feed.
        /// </summary>
        public void BeginLoad()
        {
            // Checked before touching the worker so that a missing URL fails at once on the
            // calling thread, not inside DoWork.
            if (string.IsNullOrEmpty(Url))
            {
                throw new InvalidOperationException("You must set the Url first.");
            }

            // A second call while a load is running is ignored, not queued, because RunWorkerAsync
            // throws while the worker is busy.
            if (_backgroundWorker.IsBusy)
            {
                return;
            }

            // start the background thread
            _backgroundWorker.RunWorkerAsync(Url);
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The disconnected fallback is used directly only when the network is down and that
            // URL is set; otherwise the main URL is tried, even when offline with no fallback.
            if (!IsNetworkConnected() && !string.IsNullOrEmpty(DisconnectedFallbackUrl))
            {
                // can't connect to the network - just use fallback content
                try
                {
                    e.Result = GetRssFeed(DisconnectedFallbackUrl);
                }
                catch (Exception ex)
                {
                    // Exceptions are stored as the result instead of being thrown, so
                    // RunWorkerCompleted can tell success from failure by the result's type.
                    e.Result = ex;
                }
            }
            else
            {
                try
                {
                    // The URL comes from the worker argument, which is the Url value passed when
                    // BeginLoad ran, not the property's current value.
                    string feedUrl = (string)e.Argument;
                    e.Result = GetRssFeed(feedUrl);
                }
                catch (Exception exception)
                {
                    // if an alternative location is given, try this instead
                    IList<string> fallbackUrls = GetAllFallbackUrls();
                    // Fallbacks are tried in order, each failure is swallowed, and the first feed
                    // that loads wins. For example, if the main URL fails, fallback A fails and B
                    // loads, B's feed is shown.
                    foreach (string fallbackUrl in fallbackUrls)
                    {
                        try
                        {
                            e.Result = GetRssFeed(fallbackUrl);
                            return;
                        }
                        catch
                        {
                        }
                    }

                    // If every fallback fails, or there are none, the main URL's original
                    // exception is reported rather than the last fallback error.
                    e.Result = exception;
                }
            }
        }

        private bool IsNetworkConnected()
        {
            // Defaults to connected, so a ManagementException from the connectivity check leads to
            // the normal online path.
            bool connected = true;
            try
            {
                connected = NetworkConnectionUtil.NetworkConnected;
            }
            catch (ManagementException)
            {
            }

            return connected;
        }

        /// <summary>
        /// Runs on the worker thread; any exception from Load propagates to the calling handler in
        /// DoWork.
        /// </summary>
        private RssFeed GetRssFeed(string url)
        {
            // get the feed
            RssFeed feed = new RssFeed();
            feed.Load(url);

            return feed;
        }

        /// <summary>
        /// Builds a new list on each call, so ConnectedFallbackUrls itself is never modified. The
        /// order is all connected fallbacks, then the disconnected fallback if it is set; for
        /// example, [A, B] plus D gives [A, B, D].
        /// </summary>
        private IList<string> GetAllFallbackUrls()
        {
            IList<string> fallbackUrls;
            if (ConnectedFallbackUrls != null)
            {
                fallbackUrls = new List<string>(ConnectedFallbackUrls);
            }
            else
            {
                fallbackUrls = new List<string>();
            }

            if (!string.IsNullOrEmpty(DisconnectedFallbackUrl))
            {
                fallbackUrls.Add(DisconnectedFallbackUrl);
            }

            return fallbackUrls;
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any result that is not an RssFeed is treated as an Exception, matching the only two
            // kinds of value DoWork stores.
            if (e.Result is RssFeed)
            {
                RssFeed feed = (RssFeed)e.Result;
                ShowFeed(feed);
            }
            else
            {
                // something went wrong
                Exception exception = (Exception)e.Result;
                // A logger is created on each failure, with the class name as its category.
                _loggerFactory.CreateLogger(nameof(RssFeedControl)).LogError(exception, exception.Message);
                ShowException(exception);
            }
        }

        private void ShowException(Exception exception)
        {
            string html = CreateHtmlText(exception);
            SetDocumentText(html);
        }

        private void ShowFeed(RssFeed feed)
        {
            string html = CreateHtmlText(feed);
            SetDocumentText(html);
        }

        private void SetDocumentText(string text)
        {
            // we cannot use the DocumentText when a document already exists
            if (_webBrowser.Document != null)
            {
                // OpenNew(true) starts a fresh document that replaces the history entry, and Write
                // then fills it with the new markup.
                _webBrowser.Document.OpenNew(true);
                _webBrowser.Document.Write(text);
            }
            else
            {
                _webBrowser.DocumentText = text;
            }
        }

        private static string CreateHtmlText(RssFeed feed)
        {
            StringBuilder text = new StringBuilder();

            // write document info
            text.AppendLine("<html><head><title>RSS</title>");

            text.AppendLine("<style type='text/css'>");
            text.AppendLine("a:link { color: #4086AA; font-family:Segoe UI; font-size: 8.25pt; text-decoration:none; font-weight:bold; } ");
            text.AppendLine("a:hover { text-decoration:underline; } ");
            text.AppendLine("hr { color: #F1F1F1; } ");
			text.AppendLine("a.title { font-family:'Segoe UI'; font-size:12pt; color: #4086AA } ");
			text.AppendLine("p.description { font-family:'Segoe UI'; font-size:10pt; color: grey; } ");
			text.AppendLine("p.published { font-family:'Segoe UI'; font-size:10pt; color: #C1C1C1; } ");
            text.AppendLine("</style>");

            text.AppendLine("</head>");
            text.AppendLine("<body style='margin-right:35pt; margin-top:10pt;'>");
            // Each item becomes one table row holding its title link, description, published date
            // and a horizontal rule.
            text.Append("<table width='100%'>");

            // write all the news items
            foreach (RssItem item in feed.Items)
            {
                text.AppendLine("<tr>");
				text.AppendLine("<td>");
                // Every item field passes through Convert.ToString and HtmlEncode, so null values
                // end up as empty text and any markup in the feed appears as literal text.
                text.AppendLine(string.Format("<a class='title' href='{0}' target='_blank' >{1}</a>", WebUtility.HtmlEncode(GetLinkUrl(Convert.ToString(item.Link))), WebUtility.HtmlEncode(Convert.ToString(item.Title))));
				text.AppendLine(string.Format("<p class='description'>{0}</p>", WebUtility.HtmlEncode(Convert.ToString(item.Description))));
				text.AppendLine(string.Format("<p class='published'>Posted: {0}</p>", WebUtility.HtmlEncode(Convert.ToString(item.PublishedDate))));
				text.AppendLine("<hr>");
                text.AppendLine("</td>");
				text.AppendLine("</tr>");
            }

            text.AppendLine("</table>");
            text.AppendLine("</body>");
            text.AppendLine("</html>");

            return text.ToString();
        }

        private static string CreateHtmlText(Exception exception)
        {
            StringBuilder text = new StringBuilder();

            // write document info
            text.AppendLine("<html><head><title>RSS</title>");
            text.AppendLine("<style type='text/css'>");
            text.AppendLine("a:link { color: #204D89; font-family:Segoe UI; font-size: 8.25pt; text-decoration:none; font-weight:bold; } ");
            text.AppendLine("a:visited { color: #204D89; text-decoration:none; font-weight:bold;} ");
            text.AppendLine("a:hover { text-decoration:underline; } ");
            text.AppendLine("</style>");
            text.AppendLine("</head>");
            text.AppendLine("<body style='font-family:Segoe UI; font-size: 8.25pt;'>");
            // The localized message is a format string whose first placeholder receives the
            // encoded exception message.
            text.AppendLine(string.Format(StringResources.RssFeedControl_FailedToLoad, WebUtility.HtmlEncode(exception.Message)));
            text.AppendLine("</body>");
            text.AppendLine("</html>");

            return text.ToString();
        }

        /// <summary>
        /// Only absolute http or https links are kept, in normalized AbsoluteUri form; anything
        /// else, such as a javascript: link or a relative path, becomes an empty href.
        /// </summary>
        private static string GetLinkUrl(string link)
        {
            Uri uri;
            if (Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return uri.AbsoluteUri;
            }

            return string.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            this._backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this._webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // _backgroundWorker
            // 
            this._backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._backgroundWorker_DoWork);
            this._backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._backgroundWorker_RunWorkerCompleted);
            // 
            // _webBrowser
            // 
            this._webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._webBrowser.Location = new System.Drawing.Point(0, 0);
            this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this._webBrowser.Name = "_webBrowser";
            this._webBrowser.Size = new System.Drawing.Size(249, 213);
            this._webBrowser.TabIndex = 0;
            // 
            // RssFeedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._webBrowser);
            this.Name = "RssFeedControl";
            this.Size = new System.Drawing.Size(249, 213);
            this.ResumeLayout(false);
        }

        #endregion
        
        /// <summary>
        /// Both fields are assigned in InitializeComponent, which the constructor calls first.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _backgroundWorker;
        private System.Windows.Forms.WebBrowser _webBrowser;

    }
}
