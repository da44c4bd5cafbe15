/*
 * Supplies the spreadsheet preview tweaker for ODS files, filling its overridable base64
 * compression step with the shared preview image helper.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Ods
{
    internal class OdsHtmlPreviewTweaker : AbstractExcelHtmlPreviewTweaker
    {
        protected override string CompressBase64(string base64Value)
        {
            // Same delegation as the ODP tweaker; the choice of compression lives entirely in the
            // helper.
            return PreviewImageUtils.CompressBase64(base64Value);
        }
    }
}
