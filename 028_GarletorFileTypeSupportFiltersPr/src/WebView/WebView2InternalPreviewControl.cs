/*
 * Hosts one WebView2 page for a file preview and keeps segment selection in step with the editor
 * through JSON web messages. Once the browser core has initialized, each posted message is parsed
 * and dispatched by its type field. The page can ask for the stored selection, report a clicked
 * segment (split into paragraph and segment ids and raised through SelectedSegmentChanged), or
 * report a segment it cannot show, which fills the notification bar. Editor-side calls are
 * marshalled to the UI thread and push the selection into the page by script.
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

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView
{
    /// <summary>
    ///     A single file preview implementation of a web preview
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public partial class WebView2InternalPreviewControl : UserControl
    {
        #region Properties

        /// <summary>
        ///     Informs the client of a change in the selected segment. The current control is
        ///     responsible for informing the client (through the controller) every time a segment is
        ///     selected in the preview.
        /// </summary>
        public event SelectedSegmentChangedHandler SelectedSegmentChanged;

        /// <summary>
        /// Composite format whose {0} receives the segment part of an id the page cannot show;
        /// while it is null, such reports are ignored and no notification appears.
        /// </summary>
        public string CannotNavigateToSegmentNotificationFormat { get; set; }

        /// <summary>
        /// Last combined paragraph-and-segment id, set both by editor navigation and by clicks in
        /// the page, and replayed when the page asks for its initial selection; it starts empty.
        /// </summary>
        private string _selectedElementId = string.Empty;

        #endregion

        public WebView2InternalPreviewControl()
        {
            InitializeComponent();
            HideNotification();

            webView2.CoreWebView2InitializationCompleted += WebView2_CoreWebView2InitializationCompleted;

            WebView2Helpers.WaitForInitialization(webView2);
        }

        private void WebView2_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // CoreWebView2 stays null when initialization failed, and in that case no message
            // handler is attached.
            if (webView2.CoreWebView2 != null)
            {
                webView2.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
            }
        }

        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            JObject message;
            try
            {
                // WebMessageAsJson holds the posted value as JSON, so only values posted as
                // objects parse here; a posted plain string or invalid JSON throws and is dropped
                // by the catch, as is an object without a type field.
                message = JObject.Parse(e.WebMessageAsJson);
                if (message == null || !message.ContainsKey("type"))
                {
                    return;
                }
            }
            catch
            {
                return;
            }

            var type = (string)message["type"];
            var segmentId = message.ContainsKey("segmentId") ? (string)message["segmentId"] : null;

            switch (type)
            {
                case "applyInitialSelection":
                    ApplyInitialSelection();
                    break;

                case "selectSegment":
                    SelectSegmentFromPreview(segmentId);
                    break;

                case "cannotNavigateToSegment":
                    PreviewCannotNavigateToSegment(segmentId);
                    break;

                default:
                    // Unrecognized types go to this overridable hook, which does nothing here, so
                    // subclasses can handle extra page messages without changing the switch.
                    HandleCustomMessage(type, message);
                    break;
            }
        }

        protected virtual void HandleCustomMessage(string type, JObject message)
        {
        }

        public void OpenTarget(string fileName)
        {
            // CoreWebView2 must be used on the thread that created the control, so calls from
            // other threads re-enter through Invoke and wait for it; before the core is ready the
            // navigation is dropped, not queued.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(OpenTarget), fileName);
                return;
            }
            if (webView2.CoreWebView2 != null)
            {
                webView2.CoreWebView2.Navigate(fileName);
            }
        }

        public void ApplyInitialSelection()
        {
            SelectSegment(_selectedElementId);
        }

        public void SelectSegmentFromPreview(string id)
        {
            _selectedElementId = id;
            // For "P1DELIMITERS2" the delimiter starts at index 2, so the paragraph id is "P1" and
            // the segment id starts at 2 + 9 = 11, giving "S2"; only the first occurrence splits.
            var index = id.IndexOf(PreviewConstants.IdCombinationDelimiter, StringComparison.InvariantCulture);
            var delimiterLength = PreviewConstants.IdCombinationDelimiter.Length;
            var newParagraphId = id.Substring(0, index);
            var newSegmentId = id.Substring(index + delimiterLength);
            // The page handles its own highlighting; this only tells subscribers such as the
            // controller.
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
            // Only the segment part is shown: with a format of "Cannot go to {0}" and id
            // "P1DELIMITERS2", the bar reads "Cannot go to S2".
            ShowNotification(string.Format(CannotNavigateToSegmentNotificationFormat, newSegmentId));
        }

        public void NavigateToSegment(SegmentReference segment)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<SegmentReference>(NavigateToSegment), segment);
                return;
            }
            // Builds the combined id in the same paragraph-then-segment order that
            // SelectSegmentFromPreview splits.
            SelectSegment($"{segment.ParagraphUnitId}{PreviewConstants.IdCombinationDelimiter}{segment.SegmentId}");
        }

        private void SelectSegment(string segmentId)
        {
            HideNotification();
            _selectedElementId = segmentId;
            // SerializeObject turns the id into a quoted, escaped JavaScript string literal, so
            // quotes or backslashes in the id stay inside the argument.
            var js = "onSegmentSelectedInEditor(" + JsonConvert.SerializeObject(_selectedElementId) + ");";
            ExecuteScript(js);
        }

        protected void ExecuteScript(string js)
        {
            // The returned task is not awaited, so this returns before the script runs and its
            // result is not observed here.
            webView2.ExecuteScriptAsync(js);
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
