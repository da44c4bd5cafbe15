using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
    public class XmlRealtimePreviewController : XmlNavigablePreviewController, IPreviewUpdatedViaRefresh
    {
        /// <summary>
        /// Control must be an XmlNavigablePreviewControl, or the cast below throws
        /// InvalidCastException.
        /// </summary>
        public void AfterFileRefresh()
        {
            Refresh();
            
            // control has been refreshed with new content - need to find the current translatable and make sure we
            // jump to it
            ((XmlNavigablePreviewControl) Control).JumpToActiveElement();
        }

        public void BeforeFileRefresh()
        {
        }

        /// <summary>
        /// Alias for PreviewFile; both names always refer to the same file manager.
        /// </summary>
        public Framework.TempFileManager TargetFilePath
        {
            get { return PreviewFile; }
            set { PreviewFile = value;  }
        }
    }
}
