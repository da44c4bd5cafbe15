/*
 * Supplies the Visio side-by-side control, so the shared WebView2 controller gets its sheet and
 * scroll syncing.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
    internal class VisioSideBySidePreviewController : WebView2SideBySidePreviewController
    {
        protected override WebView2SideBySidePreviewControl GetSideBySidePreviewControl()
        {
            return new VisioSideBySidePreviewControl();
        }
    }
}
