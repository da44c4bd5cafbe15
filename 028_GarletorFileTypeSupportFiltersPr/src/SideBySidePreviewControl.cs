/*
 * Shows source and target previews in two locked-down WebBrowser panes of a split container, with
 * a notification strip above, and keeps their scroll positions matched. After each page loads, its
 * window gets an onscroll handler that copies the scroll offsets onto the other pane. Selections
 * from the editor and from either page go through SelectSegment, which pushes the combined id into
 * both pages, and SelectSegmentFromPreview also raises SelectedSegmentChanged with the split ids.
 * _selectedElementId and a call counter let ApplyInitialSelection replay the last selection once
 * per pair of calls.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi
{
    [System.Runtime.InteropServices.ComVisible(true), System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public partial class SideBySidePreviewControl : UserControl
    {
        /// <summary>
        /// Number of ApplyInitialSelection calls since the last replay; it only takes the values 0
        /// and 1 between calls.
        /// </summary>
        private int _applyInitialSelectionCallCount;
        private string _selectedElementId = string.Empty;

        public SideBySidePreviewControl()
        {
            InitializeComponent();
            webBrowserLeft.AllowWebBrowserDrop = false;
            webBrowserLeft.IsWebBrowserContextMenuEnabled = false;
            webBrowserLeft.WebBrowserShortcutsEnabled = false;
            webBrowserLeft.AllowNavigation = false;
            webBrowserLeft.ObjectForScripting = this;
            // Attached on every completed load, because the window object belongs to the document
            // that was just loaded.
            webBrowserLeft.DocumentCompleted += (s, _) => webBrowserLeft?.Document?.Window?.AttachEventHandler("onscroll", OnLeftDocumentScrolled);

            webBrowserRight.AllowWebBrowserDrop = false;
            webBrowserRight.IsWebBrowserContextMenuEnabled = false;
            webBrowserRight.WebBrowserShortcutsEnabled = false;           
            webBrowserRight.AllowNavigation = false;
            webBrowserRight.ObjectForScripting = this;
            webBrowserRight.DocumentCompleted += (s, _) => webBrowserRight?.Document?.Window?.AttachEventHandler("onscroll", OnRightDocumentScrolled);
        }

        public void OnLeftDocumentScrolled(object sender, EventArgs e)
        {            
            // The null-conditional chain gives null while either pane has no document, which the
            // check below treats as nothing to sync.
            var leftHtmlElement = webBrowserLeft?.Document?.GetElementsByTagName("HTML")[0];
            var rightHtmlElement = webBrowserRight?.Document?.GetElementsByTagName("HTML")[0];            

            if (leftHtmlElement == null || rightHtmlElement == null)
            {
                return;
            }

            // Copies both offsets, so a left pane at top 300 and left 0 puts the right pane at 300
            // and 0.
            rightHtmlElement.ScrollTop = leftHtmlElement.ScrollTop;
            rightHtmlElement.ScrollLeft = leftHtmlElement.ScrollLeft;          
        }

        public void OnRightDocumentScrolled(object sender, EventArgs e)
        {
            var leftHtmlElement = webBrowserLeft?.Document?.GetElementsByTagName("HTML")[0];
            var rightHtmlElement = webBrowserRight?.Document?.GetElementsByTagName("HTML")[0];

            if (leftHtmlElement == null || rightHtmlElement == null)
            {
                return;
            }

            // Mirror of OnLeftDocumentScrolled with the panes swapped.
            leftHtmlElement.ScrollTop = rightHtmlElement.ScrollTop;
            leftHtmlElement.ScrollLeft = rightHtmlElement.ScrollLeft;
        }


        public event SelectedSegmentChangedHandler SelectedSegmentChanged;

        public string CannotNavigateToSegmentNotificationFormat { get; set; }


        public void ApplyInitialSelection()
        {
            // The first call only counts; the second replays the selection in both panes and
            // resets, so calls three and four repeat the cycle.
            _applyInitialSelectionCallCount++;
            if (_applyInitialSelectionCallCount == 2)
            {
                SelectSegment(_selectedElementId);
                _applyInitialSelectionCallCount = 0;
            }
        }

        public void SelectSegmentFromPreview(string id)
        {
            _selectedElementId = id;
            var index = id.IndexOf(PreviewConstants.IdCombinationDelimiter, StringComparison.InvariantCulture);
            var delimiterLength = PreviewConstants.IdCombinationDelimiter.Length;
            // The id must contain the delimiter; otherwise IndexOf returns -1 and Substring throws
            // before anything is selected.
            var paragraphUnitId = id.Substring(0, index);
            var segmentId = id.Substring(index + delimiterLength);
            // Echoes the selection into both panes first, so the other page highlights the same
            // segment before the editor is told.
            SelectSegment(id);
            SelectedSegmentChanged?.Invoke(paragraphUnitId, segmentId);
        }

        public void PreviewCannotNavigateToSegment(string id)
        {
            // With no format set the notification stays hidden and the id is not parsed.
            if (CannotNavigateToSegmentNotificationFormat == null)
            {
                return;
            }
            var index = id.IndexOf(PreviewConstants.IdCombinationDelimiter, StringComparison.InvariantCulture);
            var delimiterLength = PreviewConstants.IdCombinationDelimiter.Length;
            var segmentId = id.Substring(index + delimiterLength);
            notificationLabel.Text = string.Format(CannotNavigateToSegmentNotificationFormat, segmentId);
            notificationLabel.Visible = true;
        }


        public void OpenFiles(string sourcePath, string targetPath)
        {
            if (InvokeRequired)
            {
                // Marshals to the UI thread synchronously, since both WebBrowser controls belong
                // to that thread.
                Invoke(new Action<string, string>(OpenFiles), sourcePath, targetPath);
            }
            else
            {
                // Both navigations start before either pane is refreshed.
                webBrowserLeft.Navigate(sourcePath);
                webBrowserRight.Navigate(targetPath);                
                webBrowserLeft.Refresh();
                webBrowserRight.Refresh();
                
            }
        }

        public void Close()
        {
            // After closing, a later replay passes null to the page script.
            _selectedElementId = null;
        }

        public void NavigateToSegment(SegmentReference segment)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<SegmentReference>(NavigateToSegment), segment);
            }
            else
            {
                SelectSegment(string.Format("{0}DELIMITER{1}", segment.ParagraphUnitId, segment.SegmentId));
            }
        }

        private void SelectSegment(string segmentId)
        {
            // Clears any earlier notification; each pane is skipped while it has no document, but
            // the id is still stored for replay.
            notificationLabel.Visible = false;
            _selectedElementId = segmentId;
            webBrowserLeft.Document?.InvokeScript("onSegmentSelectedInEditor", new object[] { _selectedElementId });
            webBrowserRight.Document?.InvokeScript("onSegmentSelectedInEditor", new object[] { _selectedElementId });
        }
        
    }
}
