/*
 * Side-by-side HTML preview controller for ODF files that only replaces the message format shown
 * when a segment cannot be found, taking it from shared string resources.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

using Garletor.FileTypeSupport.Filters.Odf.Resources;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Common
{
    internal class OdfSideBySideHtmlPreviewController : SideBySidePreviewController
    {
        protected override string GetCannotNavigateToSegmentMessageFormat()
        {
            return CommonStringResources.SegmentNotFoundInPreview;
        }
    }
}
