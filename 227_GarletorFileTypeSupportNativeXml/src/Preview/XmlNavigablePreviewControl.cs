using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class XmlNavigablePreviewControl : UserControl
    {
        private string _activeSegId = string.Empty;
        private string _activeJumpId = string.Empty;

        private string _puSegId;

        private bool _segmentSelectedFromBrowser;

        private Timer _timer;
        private Color _bestMatchingColor = Color.Aquamarine;

        /// <summary>
        /// Occurs when a window selection has changed
        /// </summary>
        public event PreviewControlHandler WindowSelectionChanged;

        /// <summary>
        /// Gets the highlight color that should be used to show the selected segment
        /// </summary>
        public string HighlightColor
        {
            get
            {
                byte r = _bestMatchingColor.R;
                byte g = _bestMatchingColor.G;
                byte b = _bestMatchingColor.B;

                string rs = string.Format("{0:X2}", r);
                string gs = string.Format("{0:X2}", g);
                string bs = string.Format("{0:X2}", b);

                return "#" + rs + gs + bs;
            }
        }

        /// <summary>
        /// Gets the current segment id that is selected.
        /// </summary>
        public string SelectedSegmentId
        {
            get { return _activeSegId; }
        }

        /// <summary>
        /// Default CTOR - Constructs the underlying WebBrowser control
        /// </summary>
        public XmlNavigablePreviewControl()
        {
            InitializeComponent();
            _webBrowser.AllowWebBrowserDrop = false;
            _webBrowser.IsWebBrowserContextMenuEnabled = false;
            _webBrowser.WebBrowserShortcutsEnabled = false;
            _webBrowser.ScriptErrorsSuppressed = true;
            _webBrowser.AllowNavigation = false;
            _webBrowser.ObjectForScripting = this;

            _webBrowser.DocumentCompleted +=
            _webBrowser_DocumentCompleted;

            _timer = new Timer();
            _timer.Tick += _timer_Tick;
            _timer.Interval = 500;
        }

        /// <summary>
        /// Document completed handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _webBrowser_DocumentCompleted(object sender,
            WebBrowserDocumentCompletedEventArgs e)
        {
            ScrollToElement(_activeJumpId);
            _webBrowser.Document.InvokeScript("garletor_setActiveHighlight",
                new[] { _activeSegId });
        }

        /// <summary>
        /// Gets a reference to the selected segment.
        /// </summary>
        /// <returns>The current selected segment reference.</returns>
        public SegmentReference GetSelectedSegment()
        {
            if (_puSegId != null && _puSegId != string.Empty)
            {
                string pId = _puSegId.Substring(0, _puSegId.IndexOf('_'));
                string sId =
                    _puSegId.Substring(_puSegId.IndexOf('_') + 1, (_puSegId.Length - _puSegId.IndexOf('_') - 1));
                SegmentReference sr = new SegmentReference(new FileId(), new ParagraphUnitId(pId), new SegmentId(sId));
                return sr;
            }

            return null;
        }

        /// <summary>
        /// Sets the path to the file that will be opened and shown in the preview
        /// </summary>
        /// <param name="fileName">The path to the files</param>
        public void OpenTarget(string fileName)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(OpenTarget), fileName);
                return;
            }

            _webBrowser.Navigate(fileName);
            _webBrowser.Refresh();
        }

        /// <summary>
        /// Scrolls the target brower to the specified segment
        /// </summary>
        /// <param name="segment">The segment to scroll too</param>
        public void ScrollToSegment(SegmentReference segment)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<SegmentReference>(ScrollToSegment), segment);
                return;
            }

            // Format of JUMP element  - <a name='garletor_jump_" + _start.SegID + "_" + _end.SegID + "'xRag="xRag"></a>
            string jmpId = "garletor_jump_" + segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id;
            // Format of SPAN element  - <span id="garletor_span_" + _start.SegID + "_"+ _end.SegID + "' xRag="xRag">
            string spanId = "garletor_span_" + segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id;

            if (!_segmentSelectedFromBrowser)
            {
                ScrollToElement(jmpId);
            }

            if (_webBrowser.Document != null)
            {
                _webBrowser.Document.InvokeScript("garletor_setActiveHighlight", new[] { spanId });
            }

            _activeSegId = spanId;
            _activeJumpId = jmpId;

            if (_segmentSelectedFromBrowser)
            {
                _segmentSelectedFromBrowser = false;
            }
        }

        /// <summary>
        /// Closes the current preview window
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Sets the QuickInfo Highlight Color to be used when navigating to a new segment 
        /// (in addition to the SegMapped highlight)
        /// </summary>
        /// <param name="clr"></param>
        public void SetBestMatchingHighlightColor(Color clr)
        {
            _bestMatchingColor = clr;
        }

        /// <summary>
        /// Selects the specified segment
        /// </summary>
        /// <param name="puSegId">The id of Paragraph Unit and Segment in form <PUID>_<SegID></param>
        public void SelectSegment(string puSegId)
        {
            _puSegId = puSegId;
            _segmentSelectedFromBrowser = true;
            FireWindowSelectionChanged();
        }

        /// <summary>
        /// Fires the WindowSelectionChanged event sending a null preview component
        /// </summary>
        protected void FireWindowSelectionChanged()
        {
            if (WindowSelectionChanged != null)
            {
                WindowSelectionChanged(null);
            }
        }

        /// <summary>
        /// Jumps to the current Active Element
        /// </summary>
        public void JumpToActiveElement()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) JumpToActiveElement);
                return;
            }
            _timer.Start();
        }

        /// <summary>
        /// Performs the actual scrolling and navigation to the active element
        /// </summary>
        private void ScrollAndJumpToActiveElement()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) ScrollAndJumpToActiveElement);
                return;
            }

            if (_webBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }

            _timer.Stop();
            ScrollToElement(_activeJumpId);
            _webBrowser.Document.InvokeScript("garletor_setActiveHighlight",
                new[] {_activeSegId});
        }

        /// <summary>
        /// Timer tick handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _timer_Tick(object sender, EventArgs e)
        {
            ScrollAndJumpToActiveElement();
        }

        /// <summary>
        /// Scrolls to the specified element
        /// </summary>
        /// <param name="elemName">The element to be scrolled to</param>
        private void ScrollToElement(string elemName)
        {
            if (_webBrowser.Document != null)
            {
                HtmlDocument doc = _webBrowser.Document;
                HtmlElementCollection elems = doc.All.GetElementsByName(elemName);
                if (elems != null && elems.Count > 0)
                {
                    HtmlElement elem = elems[0];
                    elem.ScrollIntoView(true);
                }
            }
        }

        #region WebBrowser Control Initialisation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the underlying web browser control and its child components
        /// </summary>
        private void InitializeComponent()
        {
            _webBrowser = new WebBrowser();
            SuspendLayout();
            // 
            // _webBrowser
            // 
            _webBrowser.Dock = DockStyle.Fill;
            _webBrowser.Location = new Point(0, 0);
            _webBrowser.MinimumSize = new Size(20, 20);
            _webBrowser.Name = "_webBrowser";
            _webBrowser.Size = new Size(344, 405);
            _webBrowser.TabIndex = 0;
            // 
            // XmlNavigablePreviewControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_webBrowser);
            Name = "XmlNavigablePreviewControl";
            Size = new Size(344, 405);
            ResumeLayout(false);
        }

        /// <summary>
        /// The underlying WebBrowser control 
        /// </summary>
        private WebBrowser _webBrowser;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        #endregion
    }
}
