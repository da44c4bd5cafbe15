using System;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Drawing;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
    /// <summary>
    /// Summary description for XmlNavigablePreviewController.
    /// </summary>
    public class XmlNavigablePreviewController : ISingleFilePreviewControl, INavigablePreview, IDisposable
    {
        /// <summary>
        /// Constructor for XmlNavigablePreviewController
        /// </summary>
        public XmlNavigablePreviewController()
        {
            // One control per controller; Refresh closes and reopens a file in this same control
            // instead of creating a new one.
            _xmlControl = new XmlNavigablePreviewControl();
        }

        /// <summary>
        /// Destructor for XmlNavigablePreviewController
        /// </summary>
        ~XmlNavigablePreviewController()
        {
            // False keeps the finalizer away from _previewFile, since managed objects may already
            // be finalized when it runs.
            Dispose(false);
        }

        private TempFileManager _previewFile;
        private XmlNavigablePreviewControl _xmlControl;
        private FileId _fileId;
        private bool disposed;
        private bool _isFileOpen;
        /// <summary>
        /// Yellow is only the stored default; the control receives a colour only through the
        /// PreferredHighlightColor setter.
        /// </summary>
        private Color _preferredHighlightColor = Color.Yellow;

        #region ISingleFilePreviewControl Members

        /// <summary>
        ///  Implementation of IAbstractPreviewController, IPreviewController, ISingleFilePreviewControl
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return _xmlControl; }
        }

        /// <summary>
        ///  Implementation of IAbstractPreviewController, IPreviewController, ISingleFilePreviewControl
        /// </summary>
        public void Refresh()
        {
            // The first call has nothing to close. Later calls detach the handler before closing,
            // so the control holds one subscription and each selection raises SegmentSelected
            // once.
            if (_isFileOpen)
            { 
                _xmlControl.WindowSelectionChanged -= new PreviewControlHandler(_xmlControl_WindowSelectionChanged);
                _xmlControl.Close();
            }

            // PreviewFile must be set before Refresh, and its FilePath is read again on every
            // call, so a replaced temp file is picked up.
            _xmlControl.OpenTarget(_previewFile.FilePath);
            _xmlControl.WindowSelectionChanged += new PreviewControlHandler(_xmlControl_WindowSelectionChanged);
            _isFileOpen = true;
        }

        /// <summary>
        /// The control supplies only paragraph and segment IDs. The file ID comes from the last
        /// NavigateToSegment call; before any navigation it is the default FileId.
        /// </summary>
        private void _xmlControl_WindowSelectionChanged(IInteractivePreviewComponent component)
        {
            SegmentReference currentSegment = _xmlControl.GetSelectedSegment();
            SegmentReference args = new SegmentReference(_fileId, currentSegment.ParagraphUnitId, currentSegment.SegmentId);
            OnSegmentSelected(this,  new SegmentSelectedEventArgs(this, args));
        }

        /// <summary>
        /// The File will be later processed and previewed.
        /// </summary>
        public TempFileManager PreviewFile
        {
            get { return _previewFile; }
            set { _previewFile = value; }
        }

        #endregion

        #region INavigablePreview Members
        /// <summary>
        /// Implementation of INavigablePreview.
        /// </summary>
        public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        /// <summary>
        ///  Implementation of INavigablePreview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public virtual void OnSegmentSelected(object sender, SegmentSelectedEventArgs args)
        {
            // With no subscribers the call does nothing.
            if (SegmentSelected != null)
            {
                SegmentSelected(sender, args);
            }
        }

        /// <summary>
        /// Implementation of INavigablePreview.
        /// </summary>
        public Color PreferredHighlightColor
        {
            get { return _preferredHighlightColor; }
            set
            {
                // The getter returns the requested value; the control is updated on every set.
                _preferredHighlightColor = value;
                _xmlControl.SetBestMatchingHighlightColor(value);
            }
        }

        /// <summary>
        /// Implementation of INavigablePreview.
        /// </summary>
        /// <param name="segment"></param>
        public void NavigateToSegment(SegmentReference segment)
        {
            // The file ID is remembered so that later selections in the preview are reported
            // against this file.
            _fileId = segment.FileId;
            _xmlControl.ScrollToSegment(segment);
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Dispose. Called by the Studio when closing the document.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Reached only from the public Dispose; the disposed flag makes repeated calls
                    // do nothing.
                    _previewFile.Dispose();
                }
                // Note disposing has been done.
                disposed = true;
            }
        }

        /// <summary>
        /// Implementation for IDisposable.
        /// </summary>        
        public void Dispose()
        {
            Dispose(true);
            // Cleanup is done, so the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
