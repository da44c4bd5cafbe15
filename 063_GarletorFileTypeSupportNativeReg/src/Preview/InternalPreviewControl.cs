/*
 * Hosts a WebBrowser that shows the generated HTML preview and keeps one segment scrolled into
 * view and highlighted. The host navigates through ScrollToSegment, which builds the jump and span
 * names for the segment, scrolls to it and calls the page's highlight script. A click in the page
 * arrives through SelectSegment via window.external and raises WindowSelectionChanged, after which
 * GetSelectedSegment turns the stored id back into a SegmentReference. The active name and the
 * highlighted id stay in fields, so DocumentCompleted and the timer started by RefreshBrowser can
 * apply them again once a reloaded page is ready.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RegEx.Preview
{
    /// <summary>
    /// ComVisible is needed because the control itself is handed to the page as window.external, so
    /// page script can call its public methods such as SelectSegment.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust"), ComVisible(true)]
    public class InternalPreviewControl : UserControl
    {
        /// <summary>
        /// Name of a JavaScript function that the loaded page must define; it is called with the
        /// span id of the segment to highlight.
        /// </summary>
        private const string SetActiveHighlightScriptName = "garletor_setActiveHighlight";
        /// <summary>
        /// Extra pixels scrolled down after ScrollIntoView, which moves the active element up from
        /// the bottom edge of the view.
        /// </summary>
        private const int UnitsToScrollForScrollAdjustment = 120;
        /// <summary>
        /// When the body's ScrollTop is below this many pixels, the extra scroll is skipped.
        /// </summary>
        private const int MinimumDistanceFromTopForScrollAdjustment = 5;

        /// <summary>
        /// Each colour channel becomes two uppercase hex digits and alpha is dropped, so
        /// Color.Yellow (R 255, G 255, B 0) gives "#FFFF00".
        /// </summary>
        public string HighlightColor => $"#{PreferredHighlightColor.R:X2}{PreferredHighlightColor.G:X2}{PreferredHighlightColor.B:X2}";
        public Color PreferredHighlightColor { get; set; }

        public event PreviewControlHandler WindowSelectionChanged;

        /// <summary>
        /// Span id ("garletor_span_&lt;paragraph&gt;_&lt;segment&gt;") of the segment last
        /// highlighted; it stays empty until the first ScrollToSegment.
        /// </summary>
        public string SelectedSegmentId { get; private set; } = string.Empty;

        private string _activeElementName = string.Empty;
        /// <summary>
        /// Raw "&lt;paragraph&gt;_&lt;segment&gt;" id reported by a click in the page, which
        /// GetSelectedSegment later splits.
        /// </summary>
        private string _selectedElementId = string.Empty;
        /// <summary>
        /// Set by a click in the page so that the ScrollToSegment that follows does not scroll;
        /// ScrollToSegment clears it again.
        /// </summary>
        private bool _segmentSelectedFromBrowser;
        /// <summary>
        /// Polls after a refresh until the reloaded document is complete, then applies scroll and
        /// highlight once and stops.
        /// </summary>
        private Timer _timer;

        private IContainer components;
        private WebBrowser webBrowserControl;

        public InternalPreviewControl()
        {
            InitializeComponent();

            webBrowserControl.AllowWebBrowserDrop = false;
            webBrowserControl.IsWebBrowserContextMenuEnabled = false;
            webBrowserControl.WebBrowserShortcutsEnabled = false;
            webBrowserControl.ScriptErrorsSuppressed = true;
            webBrowserControl.AllowNavigation = false;
            // Exposes this control's public members to page script as window.external.
            webBrowserControl.ObjectForScripting = this;
            webBrowserControl.DocumentCompleted += webBrowserControl_DocumentCompleted;

            _timer = new Timer();
            _timer.Tick += (_, __) => ScrollAndJumpToActiveElement();
            // Ticks every 500 ms and does nothing until ReadyState is Complete, so the timer keeps
            // running until the page has loaded.
            _timer.Interval = 500;
        }

        public void OpenTarget(String fileName)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<String>(OpenTarget), new object[] { fileName });
                return;
            }

            // Navigate returns before the page is loaded; DocumentCompleted applies scroll and
            // highlight once it is.
            webBrowserControl.Navigate(fileName);
            webBrowserControl.Refresh();
        }

        public void RefreshBrowser()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshBrowser));
                return;
            }

            // Starts polling instead of scrolling at once, because the reloaded document may not
            // be complete yet.
            _timer.Start();
        }

        public void Close()
        {
        }

        public void SelectSegment(string selectedElementId)
        {
            // The id arrives from the onClick handler that InternalPreviewWriter puts on each
            // segment span.
            _selectedElementId = selectedElementId;
            _segmentSelectedFromBrowser = true;
            FireWindowSelectionChanged();
        }

        public SegmentReference GetSelectedSegment(FileId fileId)
        {
            if (string.IsNullOrEmpty(_selectedElementId))
            {
                return null;
            }

            // Splits at the first underscore, so "7_2" gives ParagraphUnitId "7" and SegmentId
            // "2".
            var paragraphUnitId =
                _selectedElementId.Substring(0, _selectedElementId.IndexOf('_'));
            var segmentId =
                _selectedElementId.Substring(_selectedElementId.IndexOf('_') + 1);

            return new SegmentReference(
                fileId,
                new ParagraphUnitId(paragraphUnitId),
                new SegmentId(segmentId));
        }

        public void ScrollToSegment(SegmentReference segment)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<SegmentReference>(ScrollToSegment), new object[] { segment });
                return;
            }

            // These names must match InternalPreviewWriter.SegmentStart: the name attribute
            // "garletor_jump_" is used for scrolling and the id "garletor_span_" for highlighting.
            var activeElementName = "garletor_jump_" + segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id;
            var tagNameToHighlight = "garletor_span_" + segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id;

            // A segment clicked in the page is not scrolled, so the view stays where the user
            // clicked; the highlight is still moved.
            if (!_segmentSelectedFromBrowser)
            {
                ScrollToElement(activeElementName);
            }

            webBrowserControl.Document?.InvokeScript(SetActiveHighlightScriptName, new object[] { tagNameToHighlight });
            SelectedSegmentId = tagNameToHighlight;
            _activeElementName = activeElementName;

            // Cleared so that later navigations from the host scroll as usual.
            if (_segmentSelectedFromBrowser)
            {
                _segmentSelectedFromBrowser = false;
            }
        }

        protected void FireWindowSelectionChanged()
        {
            // The local copy means a handler removed between the null check and the call cannot
            // make the call fail; null is passed as the component.
            var temp = WindowSelectionChanged;
            temp?.Invoke(null);
        }

        private void ScrollAndJumpToActiveElement()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ScrollAndJumpToActiveElement));
                return;
            }

            // Returns without stopping the timer, so the next tick tries again.
            if (webBrowserControl.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }

            _timer.Stop();
            ScrollToElement(_activeElementName);
            webBrowserControl.Document?.InvokeScript(SetActiveHighlightScriptName, new object[] { SelectedSegmentId });
        }

        private void ScrollToElement(string activeElementName)
        {
            if (webBrowserControl.Document == null)
            {
                return;
            }

            HtmlElementCollection myHtmlElementCollection =
                webBrowserControl.Document.All.GetElementsByName(activeElementName);
            // Only the first element with the name is used; if none exists, the view stays where
            // it is.
            if (myHtmlElementCollection.Count > 0)
            {
                // Passing false aligns the element with the bottom of the view, which
                // AdjustActiveElementScroll then corrects.
                myHtmlElementCollection[0].ScrollIntoView(false);
                AdjustActiveElementScroll();
            }
        }

        private void webBrowserControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ScrollToElement(_activeElementName);
            webBrowserControl.Document?.InvokeScript(SetActiveHighlightScriptName, new object[] { SelectedSegmentId });
        }

        private void AdjustActiveElementScroll()
        {
            HtmlDocument doc = webBrowserControl.Document;

            if (doc?.Body == null)
            {
                return;
            }

            // Horizontal scroll is always reset to the left edge.
            doc.Body.ScrollLeft = 0;

            // Near the top of the page (ScrollTop 0 to 4) the element is already visible, so no
            // extra scroll is made.
            if (doc.Window == null || doc.Body.ScrollTop < MinimumDistanceFromTopForScrollAdjustment)
            {
                return;
            }

            // For example, a ScrollTop of 400 scrolls to 520, lifting the element 120 pixels above
            // the bottom edge.
            var newPosition = new Point(0, doc.Body.ScrollTop + UnitsToScrollForScrollAdjustment);
            doc.Window.ScrollTo(newPosition);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowserControl = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowserControl
            // 
            this.webBrowserControl.Dock = DockStyle.Fill;
            this.webBrowserControl.Location = new System.Drawing.Point(0, 0);
            this.webBrowserControl.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserControl.Name = "webBrowserControl";
            this.webBrowserControl.Size = new System.Drawing.Size(150, 150);
            this.webBrowserControl.TabIndex = 0;
            this.webBrowserControl.DocumentCompleted += this.webBrowserControl_DocumentCompleted;
            // 
            // InternalPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowserControl);
            this.Name = "InternalPreviewControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
