/*
 * Lets the host update the XML preview by refreshing it. After a file refresh, the base Refresh
 * closes and reopens the preview file in the control, and then the view jumps to the active
 * element. TargetFilePath and PreviewFile share one stored file, so setting either one changes
 * what Refresh opens.
 */
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
    /// <summary>
    /// Summary description for XmlRealtimePreviewController.
    /// </summary>
    public class XmlRealtimePreviewController : XmlNavigablePreviewController, IPreviewUpdatedViaRefresh, IAbstractUpdatablePreview
    {
        #region IAbstractUpdatablePreview Members

        #region IPreviewUpdatedViaRefresh Members
        /// <summary>
        /// Implementation of IPreviewUpdatedViaRefreseh. 
        /// </summary>
        public void AfterFileRefresh()
        {
            // Refresh reopens the file and resubscribes to selection events before the jump. The
            // cast always succeeds because the base Control property returns its
            // XmlNavigablePreviewControl.
            Refresh();
            ((XmlNavigablePreviewControl)Control).JumpToActiveElement();
        }

        /// <summary>
        /// Implementation of IPreviewUpdatedViaRefreseh. 
        /// </summary>
        public void BeforeFileRefresh()
        { }
        #endregion

        #region IAbstractUpdatablePreview Members
        /// <summary>
        /// Implementation of IAbstractUpdatablePreview. 
        /// </summary>
        public TempFileManager TargetFilePath
        {
            // This is an alias with no field of its own, so both property names read and write the
            // same temp file.
            get { return this.PreviewFile; }
            set { this.PreviewFile = value; }
        }

        #endregion
        #endregion
    }
}
