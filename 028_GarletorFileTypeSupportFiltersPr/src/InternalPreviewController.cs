/*
 * Adapts InternalPreviewControl to the framework's single-file preview interface. Refresh copies
 * the current preview file to an .html name, loads it, and wires the control's
 * SelectedSegmentChanged to SegmentSelected. Editor navigation flows the other way through
 * NavigateToSegment, which also records the file id later attached to segments picked in the page.
 * Derived classes can replace the copy step and the missing-segment message, and the temp file
 * object is disposed with the controller.
 */
using System;
using System.Drawing;
using System.IO;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi
{
    public class InternalPreviewController : ISingleFilePreviewControl
    {
        private readonly InternalPreviewControl _control;
        /// <summary>
        /// Set only by NavigateToSegment; segments reported before any navigation carry the field's
        /// default value.
        /// </summary>
        private FileId _fileId;
        private bool _isFileOpen;
        private bool _disposed;

        public InternalPreviewController()
        {
            _control = new InternalPreviewControl();
        }

        ~InternalPreviewController()
        {
            Dispose(false);
        }

        public Color PreferredHighlightColor { get; set; }

        public System.Windows.Forms.Control Control
        {
            get { return _control; }
        }

        public TempFileManager PreviewFile { get; set; }

        /// <summary>
        /// Alias for PreviewFile; reading or setting either one uses the same value.
        /// </summary>
        public TempFileManager TargetFilePath
        {
            get
            {
                return PreviewFile;
            }
            set
            {
                PreviewFile = value;
            }
        }

        public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        public void BeforeFileRefresh()
        {
        }

        public void Refresh()
        {
            if (_isFileOpen)
            {
                // Unsubscribing first keeps a single handler attached however often Refresh runs.
                _control.SelectedSegmentChanged -= ControlSelectedSegmentChanged;
            }

            // Make a copy of the file with ".out.html" ending as the WebBrowser won't show the file without html extension
            string outPutHtmlFile = ConvertFileToHtml(PreviewFile.FilePath);
            _control.OpenTarget(outPutHtmlFile);
            // The base implementation gives null, which makes the control skip every
            // missing-segment notification.
            _control.CannotNavigateToSegmentNotificationFormat = GetCannotNavigateToSegmentMessageFormat();
            _isFileOpen = true;

            _control.SelectedSegmentChanged += ControlSelectedSegmentChanged;
        }

        public void AfterFileRefresh()
        {
            Refresh();
        }

        public void NavigateToSegment(SegmentReference segment)
        {
            _fileId = segment.FileId;
            _control.NavigateToSegment(segment);
        }

        private void ControlSelectedSegmentChanged(string paragraphUnitId, string segmentId)
        {
            // Combines the stored file id with the two ids the control split out of the page's
            // combined id.
            var segment = new SegmentReference(_fileId, new ParagraphUnitId(paragraphUnitId), new SegmentId(segmentId));
            SegmentSelected?.Invoke(this, new SegmentSelectedEventArgs(this, segment));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Calls after the first do nothing, whether they come from Dispose or the finalizer.
            if (_disposed)
            {
                return;
            }
            // On the finalizer path PreviewFile is left alone, since that managed object may
            // already be finalized.
            if (disposing)
            {
                PreviewFile.Dispose();
            }

            _disposed = true;
        }

        protected virtual string ConvertFileToHtml(string filePath)
        {
            //Make a copy of the file with ".out.html" ending as the WebBrowser won't show the file without html extension
            string outputPath = filePath + ".out.html";
            // Overwrites any earlier copy, so for "a.xml" each refresh rewrites "a.xml.out.html".
            File.Copy(filePath, outputPath, true);

            return outputPath;
        }

        protected virtual string GetCannotNavigateToSegmentMessageFormat()
        {
            return null;
        }
    }
}
