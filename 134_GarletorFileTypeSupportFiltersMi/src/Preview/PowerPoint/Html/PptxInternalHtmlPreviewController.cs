/*
 * For the internal PowerPoint HTML preview, supplies the message format shown when a segment
 * cannot be navigated to, taking it from the Docx string resource for segments not found in a
 * preview.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html
{
    internal class PptxInternalHtmlPreviewController : InternalPreviewController
    {
        #region Methods (1) 

        // Protected Methods (1) 

        protected override string GetCannotNavigateToSegmentMessageFormat()
        {
            return DocxStringResources.SegmentNotFoundInPreview;
        }

        #endregion Methods
    }
}
