/*
 * Side-by-side preview that shows HTML copies of the source and target files. Before each base
 * refresh, it swaps the temp file properties for their ".out.html" copies and then restores the
 * originals, so the properties keep pointing at the raw files. AfterFileRefresh does the same for
 * the target file only.
 */
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Preview
{
    internal class SideBySideInternalPreviewController : SideBySideNavigableWebBrowserPreviewController,
        IPreviewUpdatedViaRefresh
    {
        public TempFileManager TargetFilePath
        {
            get { return TargetPreviewFile; }
            set { TargetPreviewFile = value; }
        }

        public override void Refresh()
        {
            var originalSourcePreviewFile = SourcePreviewFile;
            var originalTargetPreviewFile = TargetPreviewFile;
            ConvertSourcePreviewFileToHtml();
            ConvertTargetPreviewFileToHtml();
            base.Refresh();
            // Restoring matters for the next refresh: without it, the next call would convert
            // "a.srt.out.html" into "a.srt.out.html.out.html" instead of converting the raw file
            // again.
            SourcePreviewFile = originalSourcePreviewFile;
            TargetPreviewFile = originalTargetPreviewFile;
        }

        public void BeforeFileRefresh()
        {
		}

		public void AfterFileRefresh()
		{
			var orTargetPreviewFile = TargetPreviewFile;
			ConvertTargetPreviewFileToHtml();
			RefreshTarget();
			// The target must be restored after RefreshTarget for the same reason as in Refresh.
			TargetPreviewFile = orTargetPreviewFile;
		}

		private void ConvertSourcePreviewFileToHtml()
		{
			var newFileName = PreviewHelper.ConvertFileToHtml(SourcePreviewFile.FilePath);
			SourcePreviewFile = new TempFileManager(newFileName);
		}

		private void ConvertTargetPreviewFileToHtml()
		{
			var newFilename = PreviewHelper.ConvertFileToHtml(TargetFilePath.FilePath);
			// The conversion reads through TargetFilePath, which maps to TargetPreviewFile, so it
			// must run before the property is replaced.
			TargetPreviewFile = new TempFileManager(newFilename);
		}
	}
}
