using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.PreviewControls
{
    /// <summary>
    /// Shows the source and the target HTML preview files side by side. Segments are the elements the preview
    /// writers mark with the id "garletor_span_{paragraph unit id}_{segment id}"; going to a segment highlights
    /// it in both, and a click that calls window.external.SelectSegment selects it in the editor.
    /// </summary>
    public class SideBySideNavigableWebBrowserPreviewController : ISourceAndTargetFilePreviewController, INavigablePreview, IDisposable
    {
        private readonly SideBySideNavigableWebBrowserPreviewControl _control;
        private FileId _fileId;
        private bool _disposed;

        public SideBySideNavigableWebBrowserPreviewController()
        {
            _control = new SideBySideNavigableWebBrowserPreviewControl();
            _control.SegmentClicked += Control_SegmentClicked;
        }

        ~SideBySideNavigableWebBrowserPreviewController()
        {
            Dispose(false);
        }

        public Control Control => _control;

        public Color PreferredHighlightColor
        {
            get => _control.PreferredHighlightColor;
            set => _control.PreferredHighlightColor = value;
        }

        public TempFileManager SourcePreviewFile { get; set; }

        public TempFileManager TargetPreviewFile { get; set; }

        public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        /// <summary>
        /// Loads both files again.
        /// </summary>
        public virtual void Refresh()
        {
            if (SourcePreviewFile != null)
            {
                _control.OpenSource(SourcePreviewFile.FilePath);
            }
            RefreshTarget();
        }

        public void NavigateToSegment(SegmentReference segment)
        {
            _fileId = segment.FileId;
            _control.SelectSegment(segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Loads the target file again, leaving the source as it is.
        /// </summary>
        protected void RefreshTarget()
        {
            if (TargetPreviewFile != null)
            {
                _control.OpenTarget(TargetPreviewFile.FilePath);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (disposing)
            {
                _control.SegmentClicked -= Control_SegmentClicked;
                _control.Dispose();
            }
        }

        private void Control_SegmentClicked(object sender, string elementId)
        {
            // The id is "{paragraph unit id}_{segment id}"; the paragraph unit id ends at the first underscore.
            var separator = elementId.IndexOf('_');
            if (separator < 0)
            {
                return;
            }
            var segment = new SegmentReference(_fileId,
                new ParagraphUnitId(elementId.Substring(0, separator)),
                new SegmentId(elementId.Substring(separator + 1)));
            SegmentSelected?.Invoke(this, new SegmentSelectedEventArgs(this, segment));
        }
    }
}
