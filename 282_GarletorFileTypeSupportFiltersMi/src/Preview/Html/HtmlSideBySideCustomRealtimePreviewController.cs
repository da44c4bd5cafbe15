using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Html
{
    /// <summary>
    /// Points the side-by-side browser at the ".html" file written by HtmlPreviewWriter rather than
    /// the native target file.
    /// </summary>
    class HtmlSideBySideCustomRealtimePreviewController : SideBySideRealtimeWebBrowserPreviewController
    {
        public override void Refresh()
        {
            // The ".html" suffix has to match the name HtmlPreviewWriter gives its output,
            // otherwise the browser would load a file that was never written.
            if (TargetFilePath != null)
            {
                //Need to make sure the file name is the same as the files that posted 
                //from the preview worker thread in the create temp path method.
                TargetFilePath = new TempFileManager(TargetFilePath.FilePath + ".html");        
            }
            base.Refresh();
        }
    }
}
