using Microsoft.Web.WebView2.WinForms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System;
using System.Drawing;
using System.IO;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView
{
    /// <summary>
    ///     Provides a preview of <see cref="ISingleFilePreviewController" /> type files
    /// </summary>
    public class WebView2InternalPreviewController : ISingleFilePreviewController, INavigablePreview, IPreviewUpdatedViaRefresh, IDisposable
    {
        #region Properties

        public Color PreferredHighlightColor { get; set; }

        /// <summary>
        ///     Gets the reference to the underlying <see cref="WebView2" />-based
        ///     WebView preview control that is rendering the preview.
        /// </summary>
        public Control Control => _control;

        /// <summary>
        /// The single preview file. It must be set before Refresh.
        /// </summary>
        public TempFileManager PreviewFile { get; set; }

        /// <summary>
        /// Alias for PreviewFile. Both names get and set the same manager.
        /// </summary>
        public TempFileManager TargetFilePath
        {
            get => PreviewFile;
            set => PreviewFile = value;
        }

        /// <summary>
        ///     Informs the client of a change in the selected segment. The current control is
        ///     responsible for informing the client (through the controller) every time a segment is
        ///     selected in the preview.
        /// </summary>
        public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        #endregion

        #region Construction

        public WebView2InternalPreviewController()
        {
            _control = new WebView2InternalPreviewControl();
        }

        #region Destruction

        /// <summary>
        /// Passes false so the preview file is not touched from the finalizer.
        /// </summary>
        ~WebView2InternalPreviewController()
        {
            Dispose(false);
        }
        #endregion

        #endregion

        #region ISingleFilePreviewController Members

        public void BeforeFileRefresh() { }

        /// <summary>
        /// The handler is detached before it is attached again, so it stays attached only once
        /// across repeated refreshes.
        /// </summary>
        public void Refresh()
        {
            if (_isFileOpen)
            {
                _control.SelectedSegmentChanged -= ControlSelectedSegmentChanged;
            }
            var outputHtmlPath = ConvertFileToHtml(PreviewFile.FilePath);
            _control.OpenTarget(outputHtmlPath);
            _control.CannotNavigateToSegmentNotificationFormat = GetCannotNavigateToSegmentMessageFormat();
            _isFileOpen = true;
            _control.SelectedSegmentChanged += ControlSelectedSegmentChanged;
        }

        public void AfterFileRefresh() => Refresh();

        /// <summary>
        /// The page reports only paragraph and segment ids. Selections are reported against the
        /// file last navigated to, or the default FileId before any navigation.
        /// </summary>
        public void NavigateToSegment(SegmentReference segment)
        {
            _fileId = segment.FileId;
            _control.NavigateToSegment(segment);
        }

        private void ControlSelectedSegmentChanged(string paragraphUnitId, string segmentId)
        {
            var args = new SegmentReference(_fileId, new ParagraphUnitId(paragraphUnitId), new Framework.NativeApi.SegmentId(segmentId));
            SegmentSelected?.Invoke(this, new SegmentSelectedEventArgs(this, args));
        }
        #endregion

        #region IDisposable members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Releases all resources used by the <see cref="WebView2InternalPreviewController" />.
        /// </summary>
        /// <param name="disposing">
        ///     True to release both managed and unmanaged resources; False to release only
        ///     unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first.
            if (_disposed) return;

            if (disposing)
            {
                PreviewFile.Dispose();
            }
            _disposed = true;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Copies, overwriting any earlier copy: "doc.xml" becomes "doc.xml.out.html". Subclasses
        /// override this to produce real HTML.
        /// </summary>
        protected virtual string ConvertFileToHtml(string filePath)
        {
            var outputPath = $"{filePath}.out.html";
            File.Copy(filePath, outputPath, true);
            return outputPath;
        }

        protected virtual string GetCannotNavigateToSegmentMessageFormat() => StringResources.CannotNavigateToSegmentMessageFormat;

        private readonly WebView2InternalPreviewControl _control;
        private FileId _fileId;
        private bool _isFileOpen;
        private bool _disposed;
        #endregion
    }
}
