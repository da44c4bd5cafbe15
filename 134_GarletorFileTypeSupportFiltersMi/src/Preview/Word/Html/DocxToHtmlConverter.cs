/*
 * Uses Aspose.Words to save a DOCX as one UTF-8 HTML file with inline styles, base64-embedded
 * images and fonts, and the page setup and margins kept.
 */
using Aspose.Words;
using Aspose.Words.Saving;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html
{
	static class DocxToHtmlConverter
	{
		public static void Convert(string docxInputFilePath, string outputHtmlFilePath)
		{
			AsposeLicenser.LoadLicense();
			var htmlSaveOptions = new Aspose.Words.Saving.HtmlSaveOptions
			{
				SaveFormat = SaveFormat.Html,
				CssStyleSheetType = CssStyleSheetType.Inline,
				ExportImagesAsBase64 = true,
				ExportFontsAsBase64 = true,
				PrettyFormat = true,
				Encoding = Encoding.UTF8,
				ExportPageSetup = true,
				ExportPageMargins = true,
				ExportRoundtripInformation = false
			};
			var document = new Document(docxInputFilePath);
			// Adjacent runs with the same formatting are merged before saving, so the HTML
			// contains fewer separate spans.
			document.JoinRunsWithSameFormatting();
			document.Save(outputHtmlFilePath, htmlSaveOptions);
		}
	}
}
