/*
 * Wraps InternalPreviewControl for single-file preview. Refresh writes an HTML copy of PreviewFile
 * and opens it in the control. NavigateToSegment records the segment's file id and scrolls the
 * control. When the control reports a selection from the page, it is turned into a SegmentSelected
 * event whose reference uses the file id stored by the last NavigateToSegment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Preview
{
	// ReSharper disable once InconsistentNaming
	internal sealed class InternalPreviewController : ISingleFilePreviewControl, INavigablePreview, IPreviewUpdatedViaRefresh, IDisposable
	{
		public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;
		/// <summary>
		/// Same value as TargetFilePath; it must be set before Refresh runs.
		/// </summary>
		public TempFileManager PreviewFile { get; set; }

		public Control Control
		{
			get { return _control; }
		}

		public TempFileManager TargetFilePath
		{
			get { return PreviewFile; }
			set { PreviewFile = value; }
		}

		public Color PreferredHighlightColor { get; set; } = Color.Yellow;

		public InternalPreviewController()
		{
			_control = new InternalPreviewControl();
		}

		/// <summary>
		/// The finalizer only marks the object disposed; PreviewFile is disposed only through an
		/// explicit Dispose().
		/// </summary>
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
				// Unsubscribing before subscribing again keeps exactly one handler attached;
				// otherwise each Refresh would add another, and each selection would raise
				// SegmentSelected once per refresh.
				_control.WindowSelectionChanged -= Control_WindowSelectionChanged;
			}
			// Each call rewrites the file at PreviewFile's path plus ".out.html" from the current
			// contents.
			var filePath = PreviewHelper.ConvertFileToHtml(PreviewFile.FilePath);
			_control.OpenTarget(filePath);
			_isFileOpen = true;
			_control.WindowSelectionChanged += Control_WindowSelectionChanged;
		}

		public void AfterFileRefresh()
		{
			Refresh();
			if (Control is InternalPreviewControl control)
			{
				// Reloads the document, then starts the control's polling so scroll and highlight
				// are reapplied once loading finishes.
				control.RefreshBrowser();
			}
		}

		public void NavigateToSegment(SegmentReference segment)
		{
			_fileId = segment.FileId;
			_control.ScrollToSegment(segment);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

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
			var selectedSegmentReference = _control.GetSelectedSegment(_fileId);
			// The reference is null when the page has not selected any element.
			OnSegmentSelected(this, new SegmentSelectedEventArgs(this, selectedSegmentReference));
		}

		private void OnSegmentSelected(object sender, SegmentSelectedEventArgs args)
		{
			SegmentSelected?.Invoke(sender, args);
		}

		private readonly InternalPreviewControl _control;
		private FileId _fileId;
		private bool _isFileOpen;
		private bool _disposed;
	}
}
