/*
 * Plugs PreviewImageUtils.CompressBase64 into the shared Excel HTML preview tweaker as its way to
 * compress base64 image data.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html
{
	internal class BilingualExcelHtmlPreviewTweaker : AbstractExcelHtmlPreviewTweaker
	{
		protected override string CompressBase64(string base64Value)
		{
			return PreviewImageUtils.CompressBase64(base64Value);
		}
	}
}
