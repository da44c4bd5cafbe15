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
    ///     Provides a preview of <see cref="ISourceAndTargetFilePreviewController" />
    ///     Target versions of a translated file. A separate HTML file is provided for the pane of
    ///     the Editor where the user sees source text and a target, where the user sees the
    ///     translation.
    /// </summary>
    public class WebView2SideBySidePreviewController : ISourceAndTargetFilePreviewController, INavigablePreview, IPreviewUpdatedViaRefresh, IDisposable
    {
        #region Properties

        public Color PreferredHighlightColor { get; set; }

        /// <summary>
        ///     Gets the reference to the underlying <see cref="WebView2" />-based
        ///     WebView preview control that is rendering the preview.
        /// </summary>
        public Control Control => _control;

        public TempFileManager SourcePreviewFile { get; set; }

        public TempFileManager TargetPreviewFile { get; set; }

        /// <summary>
        /// Alias for TargetPreviewFile. Both names get and set the same manager.
        /// </summary>
        public TempFileManager TargetFilePath
        {
            get => TargetPreviewFile;
            set => TargetPreviewFile = value;
        }

        /// <summary>
        ///     Informs the client of a change in the selected segment. The <see cref="WebView2SideBySidePreviewControl"/> is
        ///     responsible for informing the client (through the controller) every time a segment is
        ///     selected in the preview.
        /// </summary>
        public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        #endregion

        #region Construction

        /// <summary>
        /// The virtual factory runs inside the base constructor, so an override executes before a
        /// subclass constructor body and cannot rely on that subclass's fields.
        /// </summary>
        public WebView2SideBySidePreviewController() // When WebView2SideBySidePreviewController is instantiated, a SideBySidePreviewControl is created and initialized.
        {
            _control = GetSideBySidePreviewControl();
        }

        #region Destruction

        /// <summary>
        /// Passes false so the temp file managers are not touched from the finalizer.
        /// </summary>
        ~WebView2SideBySidePreviewController()
        {
            Dispose(false);
        }

        #endregion

        #endregion

        #region ISourceAndTargetFilePreviewController Members

        public void BeforeFileRefresh()
        {
        }

        /// <summary>
        /// The handler is detached before it is attached again, so it stays attached only once
        /// however often Refresh runs.
        /// </summary>
        public void Refresh()
        {
            if (_isFileOpen)
            {
                _control.SelectedSegmentChanged -= ControlSelectedSegmentChanged;
            }
            // Each refresh writes fresh HTML copies of both files. SourcePreviewFile and
            // TargetPreviewFile must be set first.
            var sourcePath = ConvertFileToHtml(SourcePreviewFile.FilePath);
            var targetPath = ConvertFileToHtml(TargetPreviewFile.FilePath);
            // Set before OpenFiles, so the new pages already use the current message format.
            _control.CannotNavigateToSegmentNotificationFormat = GetCannotNavigateToSegmentMessageFormat();
            _control.OpenFiles(sourcePath, targetPath);
            _isFileOpen = true;
            _control.SelectedSegmentChanged += ControlSelectedSegmentChanged;
        }

        public void AfterFileRefresh() => Refresh();

        public void NavigateToSegment(SegmentReference segment)
        {
            // Preview messages carry only paragraph and segment ids. Selections made in the
            // preview are reported against the file last navigated to, or the default FileId
            // before any navigation.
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
        ///     Releases all resources used by the <see cref="WebView2SideBySidePreviewController" />.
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
                SourcePreviewFile.Dispose();
                TargetPreviewFile.Dispose();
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

        protected virtual WebView2SideBySidePreviewControl GetSideBySidePreviewControl()
        {
            return new WebView2SideBySidePreviewControl();
        }

        private readonly WebView2SideBySidePreviewControl _control;
        private FileId _fileId;
        private bool _isFileOpen;
        private bool _disposed;

        #endregion
    }
}
