/*
 * Wraps an XmlNavigablePreviewControl as a single-file preview. Refresh loads the temp preview
 * file into the control and subscribes to its selection event. NavigateToSegment records the file
 * id and forwards the segment to the control, and selections made in the control come back as
 * SegmentSelected events tagged with that recorded id. Disposal releases the preview file but not
 * the control.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
	public class XmlNavigablePreviewController : ISingleFilePreviewControl
	{
		private TempFileManager _previewFile;
		private XmlNavigablePreviewControl _xmlControl;
		private FileId _fileId;
		private bool _isFileOpen;
		private Color _preferredHighlightColor = Color.Yellow;
		
		public XmlNavigablePreviewController()
		{
			_xmlControl = new XmlNavigablePreviewControl();
		}

		~XmlNavigablePreviewController()
		{
			Dispose(false);
		}

		/// <summary>
		/// The control builds its reference with a new, empty FileId, so it is rebuilt here with
		/// the id stored by the last NavigateToSegment call.
		/// </summary>
		void _xmlControl_WindowSelectionChanged(IInteractivePreviewComponent component)
		{
			SegmentReference segmentRef = _xmlControl.GetSelectedSegment();

			SegmentReference updatedSegmentRef = new SegmentReference(_fileId, 
				segmentRef.ParagraphUnitId, segmentRef.SegmentId);

			SegmentSelectedEventArgs args = new SegmentSelectedEventArgs(this, 
				updatedSegmentRef);
			
			//Raise the SegmentSelected event
			OnSegmentSelected(this, args);
		}

		#region ISingleFilePreviewControl Members

		public Control Control
		{
			get
			{
				return _xmlControl;
			}
		}

		public void Refresh()
		{
			if (_isFileOpen)
			{
				// Removing the handler before adding it again keeps exactly one subscription
				// across repeated refreshes; the first call skips this because _isFileOpen is
				// still false.
				_xmlControl.WindowSelectionChanged -=
					new PreviewControlHandler(_xmlControl_WindowSelectionChanged);

				_xmlControl.Close();
			}

			// PreviewFile must be set before the first Refresh, since its FilePath is read here.
			_xmlControl.OpenTarget(_previewFile.FilePath);
			_xmlControl.WindowSelectionChanged +=
				new PreviewControlHandler(_xmlControl_WindowSelectionChanged);

			_isFileOpen = true;
		}

		public TempFileManager PreviewFile
		{
			set
			{
				_previewFile = value;
			}
			get
			{
				return _previewFile;
			}
		}

		#endregion

		#region INavigablePreview Members

		public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

		public virtual void OnSegmentSelected(object sender, SegmentSelectedEventArgs args)
		{
			if (SegmentSelected != null)
			{
				SegmentSelected(sender, args);
			}
		}

		/// <summary>
		/// The best matching color for segmentation markers should be set from outside.
		/// </summary>
		public Color PreferredHighlightColor
		{
			set
			{
				 _preferredHighlightColor = value;

				 // The control shows this as a "#RRGGBB" string, so Yellow becomes "#FFFF00";
				 // until set, the control keeps its own Aquamarine default.
				 _xmlControl.SetBestMatchingHighlightColor(value);
			}
			get
			{
				return _preferredHighlightColor;
			}
		}

		/// <summary>
		/// Navigates to a target segment.
		/// </summary>
		/// <param name="segment">References a segment within the in the preview control.</param>
		public void NavigateToSegment(SegmentReference segment)
		{
			_fileId = segment.FileId;

			_xmlControl.ScrollToSegment(segment);
		}

		#endregion

		#region Dispose methods

		private bool disposed = false;

		/// <summary>
		/// Implements standard Dispose pattern.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// The flag turns repeated calls into no-ops; the finalizer path only sets it and
			// releases nothing.
			if (!disposed)
			{
				if (disposing)
				{					
					if (_previewFile != null)
					{
						_previewFile.Dispose();
					}
				}

				disposed = true;
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);

			//Finalize is not required, since we're being disposed
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
