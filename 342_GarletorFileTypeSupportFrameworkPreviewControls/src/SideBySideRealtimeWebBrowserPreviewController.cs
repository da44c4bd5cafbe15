using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.PreviewControls
{
    /// <summary>
    /// The side-by-side preview whose target is written again while the user translates.
    /// </summary>
    public class SideBySideRealtimeWebBrowserPreviewController : SideBySideNavigableWebBrowserPreviewController, IPreviewUpdatedViaRefresh
    {
        /// <summary>
        /// The target preview file under the name the real-time preview sets it by.
        /// </summary>
        public TempFileManager TargetFilePath
        {
            get => TargetPreviewFile;
            set => TargetPreviewFile = value;
        }

        public void BeforeFileRefresh()
        {
        }

        public void AfterFileRefresh()
        {
            Refresh();
        }
    }
}
