/*
 * Converts a DOCX file into an HTML file beside it for the side-by-side preview, and gives the
 * message used when a segment cannot be found.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html
{
	internal class DocxSideBySideHtmlPreviewController : SideBySidePreviewController
	{
		protected override string ConvertFileToHtml(string filePath)
		{
			// For example, a file at C:\a.docx gives C:\a.docx.out.html.
			string outFile = filePath + ".out.html";
			DocxPreviewTransformationComponent htmlConverter = new DocxPreviewTransformationComponent();
			htmlConverter.Transform(filePath, outFile);
			return outFile;
		}

		protected override string GetCannotNavigateToSegmentMessageFormat()
		{
			return DocxStringResources.SegmentNotFoundInPreview;
		}
	}
}
