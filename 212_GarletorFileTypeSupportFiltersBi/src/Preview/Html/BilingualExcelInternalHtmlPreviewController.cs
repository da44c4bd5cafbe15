/*
 * WebView2 internal preview controller whose only change is to supply the localized message format
 * shown when a segment cannot be found in the preview.
 */
using Garletor.FileTypeSupport.Filters.BilingualExcel.Resources;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html
{
    public class BilingualExcelInternalHtmlPreviewController : WebView2InternalPreviewController
    {
        protected override string GetCannotNavigateToSegmentMessageFormat()
        {
            return ExcelStringResources.SegmentNotFoundInPreview;
        }
    }
}
