/*
 * Supplies the presentation preview tweaker for ODP files, filling its overridable base64
 * compression step with the shared preview image helper.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Presentation.Html;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odp
{
    internal class OdpPreviewHtmlTweaker : AbstractPresentationPreviewHtmlTweaker
    {
        protected override string CompressBase64(string base64Value)
        {
            // Delegates directly to the shared helper, so ODP and ODS previews compress the same
            // way.
            return PreviewImageUtils.CompressBase64(base64Value);
        }
    }
}
