using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html
{
    /// <summary>
    /// Extension of the browser control to render Excel preview as html.
    /// </summary>
    internal class XlsxSideBySideHtmlPreviewController : SideBySidePreviewController
    {
        protected override string GetCannotNavigateToSegmentMessageFormat()
        {
            return DocxStringResources.SegmentNotFoundInPreview;
        }
    }
}
