/*
 * Shows a file in a Word preview control and links Word's selection to segments. A selection in
 * Word raises a segment-selected event, and a navigation request scrolls Word to the segment. When
 * Word is missing or the file fails to open, an error control is shown instead. Two flags stop
 * selection and navigation from triggering each other. The real-time subclass writes a single
 * segment into a scratch document and then puts the translated segment back into the open
 * document.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Control = System.Windows.Forms.Control;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    internal class NavigablePreviewController : AbstractSingleFileRefreshablePreviewController
    {
        private bool _disposed;
        private FileId _fileId;

        private bool _isFileOpen;

        private bool _ignoreNavigation;

        protected readonly GenericWordPreviewControl WordControl;
        protected bool IgnoreSelectionChanges;

        private Exception _controllerException = null;

        private PreviewErrorControl _previewErrorControl = null;

        /// <summary>
        /// An error, set in the constructor or by a failed Refresh, replaces the Word control with
        /// an error control that is built on first use; a successful Refresh clears the error and
        /// brings the Word control back.
        /// </summary>
        public override Control Control => (_controllerException == null) ? WordControl : PreviewErrorControl;
		private PreviewErrorControl PreviewErrorControl => _previewErrorControl ?? (_previewErrorControl = new PreviewErrorControl(_controllerException));

		public NavigablePreviewController(GenericWordPreviewControl control, OfficeInteropLoader officeInteropLoader)
        {
			WordControl = control;
            PreferredHighlightColor = System.Drawing.Color.Yellow;
            // The error is set here, so Control shows the error view from the start until a
            // Refresh opens the file.
            if (!officeInteropLoader.IsValidWordVersionInstalled())
            {
                _controllerException = new InvalidOfficeVersionForPreviewException();
            }
        }

        ~NavigablePreviewController()
        {
            DisposePreview(false);
        }

        public override void NavigateToSegment(SegmentReference segment)
        {
            if (_ignoreNavigation)
            {
                return;
            }

            // Scrolling moves Word's selection, and this flag keeps the selection handler from
            // sending that move back as a user selection.
            IgnoreSelectionChanges = true;

            _fileId = segment.FileId;
			WordControl.ScrollToSegment(segment);

            IgnoreSelectionChanges = false;
        }

        public override void Refresh()
        {
            // The handler is removed before reopening so that repeated Refresh calls do not attach
            // it twice.
            if (_isFileOpen)
            {
                WordControl.WindowSelectionChanged -= _Control_WindowSelectionChanged;
            }

            try
            {
				WordControl.OpenTarget(PreviewFile.FilePath);
            }
            catch (Exception ex)
            {
                // Only the first error is kept, for example the version error from the
                // constructor.
                if (_controllerException == null)
                {
                    _controllerException = ex;
                }

                // After a failed open, both flags stay set until a later Refresh succeeds, so
                // selections and navigation are ignored.
                IgnoreSelectionChanges = true;
                _ignoreNavigation = true;
                return;
            }

			WordControl.WindowSelectionChanged += _Control_WindowSelectionChanged;
            _controllerException = null;
            IgnoreSelectionChanges = false;
            _ignoreNavigation = false;

            _isFileOpen = true;
        }

        private void _Control_WindowSelectionChanged(IInteractivePreviewComponent component)
        {
            if (IgnoreSelectionChanges)
            {
                return;
            }

            // Blocks re-entrant navigation while listeners react to the selection; it is cleared if
            // no segment is under the cursor.
            _ignoreNavigation = true;

			var info = WordControl.GetSelectedSegment();

			if (info == null)
            {
                _ignoreNavigation = false;
                return;
            }

            var reference = new SegmentReference(
                _fileId,
                info.ParagraphUnitId,
                info.SegmentId
                );

            OnSegmentSelected(new SegmentSelectedEventArgs(this, reference));

            // This flag must be cleared before navigating back; otherwise NavigateToSegment would
            // return without scrolling.
            _ignoreNavigation = false;
            NavigateToSegment(reference);
        }

        #region IDisposable Members

        public override void Dispose()
        {
            DisposePreview(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposePreview(bool disposing)
        {
            // A second Dispose, or the finalizer after Dispose, does nothing; the finalizer passes
            // false so it never touches the Word control or the preview file.
            if (_disposed) return;

            if (disposing)
            {
				WordControl.Close();

                PreviewFile.Dispose();
            }

            _disposed = true;
        }

        #endregion
    }
	
	internal class RealTimePreviewController : NavigablePreviewController
	{
		public RealTimePreviewController(GenericWordPreviewControl control, OfficeInteropLoader officeInteropLoader) : base(control, officeInteropLoader)
		{
			// The Word control can set full-refresh mode through this callback, and in that mode
			// segment-file creation and updates are skipped.
			WordControl.RefreshPreview = (bool shouldBeRefreshed) => RefreshPreview = shouldBeRefreshed;
		}


		public override TempFileManager CreateSegmentFile(SegmentReference segment)
		{
			IgnoreSelectionChanges = true;
			var targetFileName = WordControl.CreateScratchDocument(segment);
			// No segment file is made while a full refresh is pending or when no scratch document
			// was created.
			if (RefreshPreview || targetFileName == null) return null;

			var segmentFile = new TempFileManager(targetFileName);
			// The manager keeps a rooted scratch path as it is; only a different path gets the
			// scratch file moved onto it, any file already there removed first.
			if (!string.Equals(segmentFile.FilePath, targetFileName, StringComparison.OrdinalIgnoreCase))
			{
				System.IO.File.Delete(segmentFile.FilePath);

				System.IO.File.Move(targetFileName, segmentFile.FilePath);
			}
			return segmentFile;
		}
        
		public override void UpdatePreviewFromSegmentFile(SegmentReference segment, TempFileManager translatedSegmentFile)
		{
			if (RefreshPreview) return;

			WordControl.UpdateSegment(segment, translatedSegmentFile.FilePath);

			// This stops the manager from deleting the file the control was just updated from.
			translatedSegmentFile.CancelDelete = true;
			IgnoreSelectionChanges = false;
		}
	}
}
