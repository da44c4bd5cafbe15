/*
 * Hosts a locked-down WebBrowser that shows one preview page above a hidden notification strip,
 * and links that page with the editor in both directions. The editor side calls OpenTarget and
 * NavigateToSegment, and the combined segment id reaches the page script through SelectSegment.
 * The page side reaches the public methods through ObjectForScripting, and
 * SelectSegmentFromPreview splits the id and raises SelectedSegmentChanged. _selectedElementId is
 * shared by both paths, so ApplyInitialSelection can replay the last selection after a page loads.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi
{
    [System.Runtime.InteropServices.ComVisible(true), System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public partial class InternalPreviewControl : UserControl
    {
        /// <summary>
        /// Last combined id selected from either side; it starts empty, so a replay before any
        /// selection passes an empty string rather than null.
        /// </summary>
        private string _selectedElementId = string.Empty;

        public InternalPreviewControl()
        {
            InitializeComponent();            
            webBrowserControl.AllowWebBrowserDrop = false;
            webBrowserControl.IsWebBrowserContextMenuEnabled = false;
            webBrowserControl.WebBrowserShortcutsEnabled = false;
            webBrowserControl.AllowNavigation = false;
            // Exposes this control's public methods to page script, which is why the class is
            // marked ComVisible.
            webBrowserControl.ObjectForScripting = this;
            notificationLabel.Visible = false;
        }

        public event SelectedSegmentChangedHandler SelectedSegmentChanged;

        public string CannotNavigateToSegmentNotificationFormat { get; set; }

        public void ApplyInitialSelection()
        {
            SelectSegment(_selectedElementId);
        }

        public void SelectSegmentFromPreview(string id)
        {
            _selectedElementId = id;
            // The id must contain the delimiter: for p1, the delimiter, then s7 this yields "p1"
            // and "s7"; without it IndexOf returns -1 and Substring throws.
            var index = id.IndexOf(PreviewConstants.IdCombinationDelimiter, StringComparison.InvariantCulture);
            var delimiterLength = PreviewConstants.IdCombinationDelimiter.Length;
            var paragraphUnitId = id.Substring(0, index);
            var segmentId = id.Substring(index + delimiterLength);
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

        public void OpenTarget(string fileName)
        {
            // Marshals to the UI thread synchronously, since a WebBrowser must be used from the
            // thread that created it.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(OpenTarget), fileName);
            }
            else
            {
                webBrowserControl.Navigate(fileName);
                webBrowserControl.Refresh();
            }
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
            // A new selection clears any earlier notification; while Document is null the id is
            // only stored for a later replay.
            notificationLabel.Visible = false;
            _selectedElementId = segmentId;
            webBrowserControl.Document?.InvokeScript("onSegmentSelectedInEditor", new object[] { _selectedElementId });
        }
    }
}
