/*
 * WebView2 side-by-side preview for XLSX; its only change to the base controller is returning the
 * DOCX SegmentNotFoundInPreview resource as the cannot-navigate message format.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel.Html
{
    internal class XlsxSideBySideHtmlPreviewController : WebView2SideBySidePreviewController
    {
        protected override string GetCannotNavigateToSegmentMessageFormat()
        {
            return DocxStringResources.SegmentNotFoundInPreview;
        }
    }
}
