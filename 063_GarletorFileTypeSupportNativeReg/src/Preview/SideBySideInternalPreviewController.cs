using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Native.RegEx.Preview
{
    public class SideBySideInternalPreviewController : SideBySideNavigableWebBrowserPreviewController, IPreviewUpdatedViaRefresh
    {
        public TempFileManager TargetFilePath
        {
            get => TargetPreviewFile;
            set => TargetPreviewFile = value;
        }

        public override void Refresh()
        {
            // store file paths since original are cleared before every refresh.
            var sourcePreviewFile = SourcePreviewFile;
            var targetPreviewFile = TargetPreviewFile;

            // Both conversions must happen before base.Refresh so the controls load the HTML
            // copies.
            ConvertSourcePreviewFileToHtml();
            ConvertTargetPreviewFileToHtml();

            // base.Refresh method refreshes both target and source controls.
            base.Refresh();

            // restore file paths after refresh is done as the references are overwritten by the clearing
            SourcePreviewFile = sourcePreviewFile;
            // Restores the original files so the next refresh converts them again instead of the
            // ".out.html" copies.
            TargetPreviewFile = targetPreviewFile;
        }

        public void BeforeFileRefresh()
        {
        }

        public void AfterFileRefresh()
        {
            // store file path since original is cleared before every refresh
            var targetPreviewFile = TargetPreviewFile;

            ConvertTargetPreviewFileToHtml();

            // Only the target view is reloaded here; the source view is left as it is.
            RefreshTarget();

            // restore file paths after refresh is done as the references are overwritten by the clearing
            TargetPreviewFile = targetPreviewFile;
        }

        private void ConvertSourcePreviewFileToHtml()
        {
            var result = PreviewHelper.ConvertTxtFileExtensionToHtml(SourcePreviewFile.FilePath);
            // Points at the copy only until Refresh restores the original.
            SourcePreviewFile = new TempFileManager(result);
        }

        private void ConvertTargetPreviewFileToHtml()
        {
            // TargetFilePath reads TargetPreviewFile.
            var result = PreviewHelper.ConvertTxtFileExtensionToHtml(TargetFilePath.FilePath);
            TargetPreviewFile = new TempFileManager(result);
        }
    }
}
