/*
 * Connects InternalPreviewControl to the single-file preview interfaces. Refresh copies the
 * preview file to an .html path and opens it in the control, and NavigateToSegment remembers the
 * file id and passes the segment on to the control. A click in the page comes back through
 * WindowSelectionChanged, is turned into a SegmentReference with the remembered file id and raised
 * again as SegmentSelected. Disposing releases the PreviewFile temp file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Native.RegEx.Preview
{
    public class InternalPreviewController : ISingleFilePreviewControl, INavigablePreview, IPreviewUpdatedViaRefresh, IDisposable
    {
        public Control Control => _control;

        public TempFileManager PreviewFile { get; set; }

        public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        public TempFileManager TargetFilePath
        {
            get => PreviewFile;
            set => PreviewFile = value;
        }

        public Color PreferredHighlightColor { get; set; } = Color.Yellow;

        private readonly InternalPreviewControl _control;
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

        public void BeforeFileRefresh()
        {
        }

        public void Refresh()
        {
            if (_isFileOpen)
            {
                // Removing the handler before adding it again keeps a single handler across
                // repeated refreshes instead of one per refresh.
                _control.WindowSelectionChanged -= Control_WindowSelectionChanged;
            }

            // PreviewFile must be set before Refresh, because its FilePath is read here and copied
            // to a new .html file.
            var outputFileName = PreviewHelper.ConvertTxtFileExtensionToHtml(PreviewFile.FilePath);

            _control.OpenTarget(outputFileName);

            _isFileOpen = true;

            _control.WindowSelectionChanged += Control_WindowSelectionChanged;
        }

        public void AfterFileRefresh()
        {
            // Refresh reopens the file, then RefreshBrowser starts the control's timer so scroll
            // and highlight return once the page has loaded.
            Refresh();
            (Control as InternalPreviewControl)?.RefreshBrowser();
        }

        public void NavigateToSegment(SegmentReference segment)
        {
            // Kept so that later clicks in the page give references into this file.
            _fileId = segment.FileId;
            _control.ScrollToSegment(segment);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// _disposed turns repeat calls into no-ops; the finalizer path (disposing false) leaves
        /// PreviewFile alone.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                PreviewFile.Dispose();
            }

            _disposed = true;
        }

        private void Control_WindowSelectionChanged(IInteractivePreviewComponent component)
        {
            var selectedSegment = _control.GetSelectedSegment(_fileId);
            OnSegmentSelected(this, new SegmentSelectedEventArgs(this, selectedSegment));
        }

        private void OnSegmentSelected(object sender, SegmentSelectedEventArgs args)
        {
            SegmentSelected?.Invoke(sender, args);
        }
    }
}
