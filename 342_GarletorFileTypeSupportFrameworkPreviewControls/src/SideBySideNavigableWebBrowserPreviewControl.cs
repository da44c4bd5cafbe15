/*
 * Hosts two WebBrowser controls in a split container, the source in the left panel and the target
 * in the right, and keeps one selected segment id shared by both. A click in a page reaches
 * SelectSegment through window.external, which highlights the segment and then raises
 * SegmentClicked, while HighlightSegment only highlights. Highlighting clears the previous span's
 * style, colors the span whose id is the prefix plus the segment id, and scrolls to a matching
 * jump anchor or else to the span. Calls from other threads are passed to the UI thread through
 * Invoke.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.PreviewControls
{
    /// <summary>
    /// Two browsers side by side; the pages reach <see cref="SelectSegment(string)"/> and
    /// <see cref="HighlightColor"/> through window.external.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust"), ComVisible(true)]
    public class SideBySideNavigableWebBrowserPreviewControl : UserControl
    {
        /// <summary>
        /// For example, segment id "p1_3" is looked up as the element id "garletor_span_p1_3".
        /// </summary>
        private const string SpanIdPrefix = "garletor_span_";
        /// <summary>
        /// Jump anchors are found by their name attribute; when one exists it is scrolled to in
        /// place of the span.
        /// </summary>
        private const string JumpNamePrefix = "garletor_jump_";

        private readonly SplitContainer _splitContainer;
        private readonly WebBrowser _sourceBrowser;
        private readonly WebBrowser _targetBrowser;
        /// <summary>
        /// Kept so a page that finishes loading later can highlight the segment again, and so the
        /// next highlight knows which span to clear.
        /// </summary>
        private string _selectedElementId;

        public SideBySideNavigableWebBrowserPreviewControl()
        {
            _splitContainer = new SplitContainer { Dock = DockStyle.Fill };
            _sourceBrowser = CreateBrowser();
            _targetBrowser = CreateBrowser();
            _splitContainer.Panel1.Controls.Add(_sourceBrowser);
            _splitContainer.Panel2.Controls.Add(_targetBrowser);
            Controls.Add(_splitContainer);
        }

        /// <summary>
        /// Raised with "{paragraph unit id}_{segment id}" when the user clicks a segment in a page.
        /// </summary>
        public event EventHandler<string> SegmentClicked;

        /// <summary>
        /// The default yellow gives HighlightColor "#FFFF00".
        /// </summary>
        public Color PreferredHighlightColor { get; set; } = Color.Yellow;

        /// <summary>
        /// The highlight color as "#RRGGBB", for the pages' scripts.
        /// </summary>
        public string HighlightColor => $"#{PreferredHighlightColor.R:X2}{PreferredHighlightColor.G:X2}{PreferredHighlightColor.B:X2}";

        public void OpenSource(string filePath) => Open(_sourceBrowser, filePath);

        public void OpenTarget(string filePath) => Open(_targetBrowser, filePath);

        /// <summary>
        /// Called by a page when the user clicks a segment.
        /// </summary>
        public void SelectSegment(string elementId)
        {
            HighlightSegment(elementId);
            SegmentClicked?.Invoke(this, elementId);
        }

        /// <summary>
        /// Highlights the segment in both pages and scrolls them to it.
        /// </summary>
        public void HighlightSegment(string elementId)
        {
            // A call from another thread is re-sent to the UI thread through Invoke, and this call
            // returns without doing anything more.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(HighlightSegment), elementId);
                return;
            }
            // The old id is read before it is overwritten, so that both browsers clear the same
            // previous span.
            var previous = _selectedElementId;
            _selectedElementId = elementId;
            Highlight(_sourceBrowser, previous, elementId);
            Highlight(_targetBrowser, previous, elementId);
        }

        private WebBrowser CreateBrowser()
        {
            // Setting ObjectForScripting to this, together with ComVisible on the class, exposes
            // the public members to page scripts as window.external.
            var browser = new WebBrowser
            {
                Dock = DockStyle.Fill,
                AllowWebBrowserDrop = false,
                IsWebBrowserContextMenuEnabled = false,
                WebBrowserShortcutsEnabled = false,
                ScriptErrorsSuppressed = true,
                ObjectForScripting = this
            };
            // A reloaded page gets the current segment highlighted again.
            browser.DocumentCompleted += (sender, e) => Highlight((WebBrowser)sender, null, _selectedElementId);
            return browser;
        }

        private void Open(WebBrowser browser, string filePath)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<WebBrowser, string>(Open), browser, filePath);
                return;
            }
            browser.Navigate(filePath);
        }

        private void Highlight(WebBrowser browser, string previousElementId, string elementId)
        {
            // Document is null before any page has loaded; the DocumentCompleted handler applies
            // the highlight once it has.
            var document = browser.Document;
            if (document == null)
            {
                return;
            }
            var previousSpan = string.IsNullOrEmpty(previousElementId) ? null : document.GetElementById(SpanIdPrefix + previousElementId);
            if (previousSpan != null)
            {
                // An empty Style removes every inline style on the span, not only the background.
                previousSpan.Style = string.Empty;
            }
            // A null or empty id only clears the old highlight.
            if (string.IsNullOrEmpty(elementId))
            {
                return;
            }
            var span = document.GetElementById(SpanIdPrefix + elementId);
            // When the segment is missing from this page, the page is neither colored nor
            // scrolled.
            if (span == null)
            {
                return;
            }
            span.Style = "background-color: " + HighlightColor;
            // For "p1_3", the first element named "garletor_jump_p1_3" is scrolled to;
            // ScrollIntoView(true) aligns it with the top of the view.
            var jumpTargets = document.All.GetElementsByName(JumpNamePrefix + elementId);
            (jumpTargets.Count > 0 ? jumpTargets[0] : span).ScrollIntoView(true);
        }
    }
}
