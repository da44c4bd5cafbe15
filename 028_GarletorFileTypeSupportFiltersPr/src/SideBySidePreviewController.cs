/*
 * Adapts SideBySidePreviewControl to the framework's source-and-target preview interface. Refresh
 * copies both temp files to .html names, sets the missing-segment message format, opens both in
 * the control and wires its SelectedSegmentChanged to SegmentSelected. NavigateToSegment records
 * the file id that is attached to segments picked in either page. Both temp files are disposed
 * with the controller, and derived classes can replace the copy step and the message.
 */
using System;
using System.Drawing;
using System.IO;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi
{
    public class SideBySidePreviewController : ISourceAndTargetFilePreviewControl
    {
        private readonly SideBySidePreviewControl _control;
        /// <summary>
        /// Set only by NavigateToSegment; segments reported before any navigation carry the field's
        /// default value.
        /// </summary>
        private FileId _fileId;
        private bool _isFileOpen;
        private bool _disposed;

        public SideBySidePreviewController()
        {
            _control = new SideBySidePreviewControl();
        }

        ~SideBySidePreviewController()
        {
            Dispose(false);
        }

        public Color PreferredHighlightColor { get; set; }

        public System.Windows.Forms.Control Control
        {
            get { return _control; }
        }

        public TempFileManager SourcePreviewFile { get; set; }

        public TempFileManager TargetPreviewFile { get; set; }

        /// <summary>
        /// Alias for TargetPreviewFile; reading or setting either one uses the same value.
        /// </summary>
        public TempFileManager TargetFilePath
        {
            get
            {
                return TargetPreviewFile;
            }
            set
            {
                TargetPreviewFile = value;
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
            // Both copies are made before anything loads, so a failing copy throws before the
            // control is touched.
            string sourceOutputHtmlFile = ConvertFileToHtml(SourcePreviewFile.FilePath);
            string targetOutputHtmlFile = ConvertFileToHtml(TargetPreviewFile.FilePath);

            // Set before OpenFiles so the format is in place when the pages load.
            _control.CannotNavigateToSegmentNotificationFormat = GetCannotNavigateToSegmentMessageFormat();

            _control.OpenFiles(sourceOutputHtmlFile, targetOutputHtmlFile);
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
            // On the finalizer path both temp file objects are left alone, since they may already
            // be finalized.
            if (disposing)
            {
                SourcePreviewFile.Dispose();
                TargetPreviewFile.Dispose();
            }

            _disposed = true;
        }

        protected virtual string ConvertFileToHtml(string filePath)
        {
            //Make a copy of the file with ".out.html" ending as the WebBrowser won't show the file without html extension
            string outputPath = filePath + ".out.html";
            // Overwrites any earlier copy, so for "b.xml" each refresh rewrites "b.xml.out.html".
            File.Copy(filePath, outputPath, true);

            return outputPath;
        }

        protected virtual string GetCannotNavigateToSegmentMessageFormat()
        {
            // Null makes the control skip every missing-segment notification.
            return null;
        }
    }
}
