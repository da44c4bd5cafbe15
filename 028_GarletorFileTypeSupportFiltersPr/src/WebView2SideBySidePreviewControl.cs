/*
 * Shows a source and a target rendering in two WebView2 panes and keeps both panes and the editor
 * in step through JSON messages posted by each page. Messages from either pane are parsed by
 * TryParseMessage and dispatched by type: selection requests and reports take the same path for
 * both, while a scroll report from one pane is replayed into the other. The shared
 * _selectedElementId is pushed into both pages on every selection, and the initial selection is
 * sent only after two page requests. OpenFiles resets the scroll records before loading both
 * pages, and editor calls are marshalled to the UI thread.
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi
{
    /// <summary>
    /// Receives the paragraph id and segment id already split out of a page's combined element id.
    /// </summary>
    public delegate void SelectedSegmentChangedHandler(string paragraphUnitId, string segmentId);

    public static class PreviewConstants
    {
        public const string IdCombinationFormat = "{0}" + IdCombinationDelimiter + "{1}";
        /// <summary>
        /// Separates the paragraph and segment parts of ids exchanged with the pages; both controls
        /// split on its first occurrence and skip its 9 characters.
        /// </summary>
        public const string IdCombinationDelimiter = "DELIMITER";
    }
}

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView
{
    /// <summary>
    ///     A side by side view implementation of a web preview
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public partial class WebView2SideBySidePreviewControl : UserControl
    {
        #region Properties

        /// <summary>
        ///     Informs the client of a change in the selected segment. The current control is
        ///     responsible for informing the client (through the controller) every time a segment is
        ///     selected in the preview.
        /// </summary>
        public event SelectedSegmentChangedHandler SelectedSegmentChanged;


        /// <summary>
        /// Null suppresses cannot-navigate notifications; otherwise {0} receives the segment part
        /// of the reported id.
        /// </summary>
        public string CannotNavigateToSegmentNotificationFormat { get; set; }

        /// <summary>
        /// Counts applyInitialSelection requests arriving from either pane; reset to 0 each time it
        /// reaches 2.
        /// </summary>
        private int _applyInitialSelectionCallCount;
        /// <summary>
        /// Last scroll coordinates known for each pane; OpenFiles replaces both with fresh
        /// instances before loading new pages.
        /// </summary>
        private ScrollPosition _lastScrollLeft;
        private ScrollPosition _lastScrollRight;
        private string _selectedElementId = string.Empty;

        #endregion

        public WebView2SideBySidePreviewControl()
        {
            InitializeComponent();
            HideNotification();

            webViewLeft.CoreWebView2InitializationCompleted += WebViewLeft_CoreWebView2InitializationCompleted;
            webViewRight.CoreWebView2InitializationCompleted += WebViewRight_CoreWebView2InitializationCompleted;

            WebView2Helpers.WaitForInitialization(webViewLeft);
            WebView2Helpers.WaitForInitialization(webViewRight);
        }

        private void WebViewLeft_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // A failed initialization leaves CoreWebView2 null, and this pane then gets no message
            // handler.
            if (webViewLeft.CoreWebView2 != null)
            {
                webViewLeft.CoreWebView2.WebMessageReceived += WebViewLeft_WebMessageReceived;
            }
        }

        private void WebViewRight_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (webViewRight.CoreWebView2 != null)
            {
                webViewRight.CoreWebView2.WebMessageReceived += WebViewRight_WebMessageReceived;
            }
        }

        private void WebViewLeft_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            if (!TryParseMessage(e.WebMessageAsJson, out var type, out var message))
            {
                return;
            }

            switch (type)
            {
                case "applyInitialSelection":
                    ApplyInitialSelection();
                    break;

                case "selectSegment":
                    SelectSegmentFromPreview((string)message["segmentId"]);
                    break;

                case "cannotNavigateToSegment":
                    PreviewCannotNavigateToSegment((string)message["segmentId"]);
                    break;

                case "windowScrolled":
                    // Scroll reports carry x and y, which are converted to int and mirrored into
                    // the right pane.
                    OnLeftWindowScrolled((int)message["x"], (int)message["y"]);
                    break;

                default:
                    // Unknown types from the left page go to this overridable hook, which does
                    // nothing here.
                    HandleCustomMessageForWebViewLeft(type, message);
                    break;
            }
        }

        protected virtual void HandleCustomMessageForWebViewLeft(string type, JObject message)
        {
        }

        private void WebViewRight_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            if (!TryParseMessage(e.WebMessageAsJson, out var type, out var message))
            {
                return;
            }

            switch (type)
            {
                case "applyInitialSelection":
                    ApplyInitialSelection();
                    break;

                case "selectSegment":
                    SelectSegmentFromPreview((string)message["segmentId"]);
                    break;

                case "cannotNavigateToSegment":
                    PreviewCannotNavigateToSegment((string)message["segmentId"]);
                    break;

                case "windowScrolled":
                    OnRightWindowScrolled((int)message["x"], (int)message["y"]);
                    break;

                default:
                    HandleCustomMessageForWebViewRight(type, message);
                    break;
            }
        }

        protected virtual void HandleCustomMessageForWebViewRight(string type, JObject message)
        {
        }

        private bool TryParseMessage(string messageText, out string type, out JObject message)
        {
            type = null;
            message = null;
            try
            {
                // JObject.Parse accepts only a JSON object, so a posted plain string, array or
                // invalid JSON ends in the catch and the message is dropped; an object without
                // type is dropped too, and type stays null whenever false is returned.
                message = JObject.Parse(messageText);
                if (message == null || !message.ContainsKey("type"))
                {
                    return false;
                }

                type = (string)message["type"];
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void OnLeftWindowScrolled(int x, int y)
        {
            if (!_lastScrollLeft.Equals(x, y))
            {
                // Both records are set to (x, y) so the right page's own report of the scroll this
                // causes matches _lastScrollRight and is not sent back: left reports (0, 120),
                // both records become (0, 120), the right page scrolls, and its (0, 120) report
                // stops at the check.
                _lastScrollLeft.Set(x, y);
                _lastScrollRight.Set(x, y);
                webViewRight.ExecuteScriptAsync($"window.scroll({x}, {y});");
            }
        }

        public void OnRightWindowScrolled(int x, int y)
        {
            if (!_lastScrollRight.Equals(x, y))
            {
                _lastScrollRight.Set(x, y);
                _lastScrollLeft.Set(x, y);
                webViewLeft.ExecuteScriptAsync($"window.scroll({x}, {y});");
            }
        }

        public void ApplyInitialSelection()
        {
            // Each page asks once after loading, so the stored selection is sent only on the
            // second request, normally when both panes are ready; after a single request the count
            // stays at 1 and nothing is sent.
            _applyInitialSelectionCallCount++;
            if (_applyInitialSelectionCallCount == 2)
            {
                SelectSegment(_selectedElementId);
                // Reset so the next pair of requests, such as after a new OpenFiles, triggers the
                // selection again.
                _applyInitialSelectionCallCount = 0;
            }
        }

        public void SelectSegmentFromPreview(string id)
        {
            _selectedElementId = id;
            // For "P1DELIMITERS2" the delimiter is at index 2, giving paragraph "P1" and, from
            // index 2 + 9 = 11, segment "S2".
            var index = id.IndexOf(PreviewConstants.IdCombinationDelimiter, StringComparison.InvariantCulture);
            var delimiterLength = PreviewConstants.IdCombinationDelimiter.Length;
            var newParagraphId = id.Substring(0, index);
            var newSegmentId = id.Substring(index + delimiterLength);
            // Unlike the single-pane control, the clicked selection is pushed back into both pages
            // so the other pane highlights the same element and any notice is hidden, before
            // subscribers are told.
            SelectSegment(id);
            SelectedSegmentChanged?.Invoke(newParagraphId, newSegmentId);
        }

        public void PreviewCannotNavigateToSegment(string id)
        {
            if (CannotNavigateToSegmentNotificationFormat == null)
            {
                return;
            }
            var index = id.IndexOf(PreviewConstants.IdCombinationDelimiter, StringComparison.InvariantCulture);
            var delimiterLength = PreviewConstants.IdCombinationDelimiter.Length;
            var newSegmentId = id.Substring(index + delimiterLength);
            // With a format of "Cannot go to {0}" and id "P1DELIMITERS2", the bar reads "Cannot go
            // to S2".
            ShowNotification(string.Format(CannotNavigateToSegmentNotificationFormat, newSegmentId));
        }

        public void OpenFiles(string sourcePath, string targetPath)
        {
            if (InvokeRequired)
            {
                // CoreWebView2 must be used on the UI thread; Invoke blocks the calling thread
                // until this method has run there.
                Invoke(new Action<string, string>(OpenFiles), new object[] { sourcePath, targetPath });
                return;
            }

            // Navigation happens only when both panes are initialized, so this method never loads
            // one pane without the other; the scroll records are renewed so positions from earlier
            // pages do not suppress the first scrolls of the new ones.
            if (webViewLeft.CoreWebView2 != null && webViewRight.CoreWebView2 != null)
            {
                _lastScrollLeft = new ScrollPosition();
                _lastScrollRight = new ScrollPosition();
                webViewLeft.CoreWebView2.Navigate(sourcePath);
                webViewRight.CoreWebView2.Navigate(targetPath);
            }
        }

        public void NavigateToSegment(SegmentReference segment)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<SegmentReference>(NavigateToSegment), segment);
                return;
            }
            SelectSegment($"{segment.ParagraphUnitId}{PreviewConstants.IdCombinationDelimiter}{segment.SegmentId}");
        }

        private void SelectSegment(string segmentId)
        {
            HideNotification();
            _selectedElementId = segmentId;
            // SerializeObject makes the id a quoted, escaped JavaScript string literal; the same
            // script goes to both panes without awaiting either.
            var script = "onSegmentSelectedInEditor(" + JsonConvert.SerializeObject(_selectedElementId) + ");";
            webViewLeft.ExecuteScriptAsync(script);
            webViewRight.ExecuteScriptAsync(script);
        }

        /// <summary>
        /// Declared async void, so callers cannot wait for the script; a failure of the awaited
        /// task is rethrown on the captured context instead of being returned.
        /// </summary>
        protected async void ExecuteScriptOnWebViewLeft(string script)
        {
            await webViewLeft.ExecuteScriptAsync(script);
        }

        protected async void ExecuteScriptOnWebViewRight(string script)
        {
            await webViewRight.ExecuteScriptAsync(script);
        }

        protected void ShowNotification(string text)
        {
            notificationLabel.Text = text;
            notificationLabel.Visible = true;
        }

        protected void HideNotification()
        {
            notificationLabel.Visible = false;
        }

        /// <summary>
        ///     Releases all resources used by the current <see cref="UserControl" />.
        /// </summary>
        /// <param name="disposing">
        ///     True to release both managed and unmanaged resources; False to release only
        ///     unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
