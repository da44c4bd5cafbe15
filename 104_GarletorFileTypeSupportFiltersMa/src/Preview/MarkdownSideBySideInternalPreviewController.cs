/*
 * Provides the side-by-side WebView2 preview with an HTML version of the Markdown file, and with
 * the localized message shown when a segment cannot be found.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
	internal class MarkdownSideBySideInternalPreviewController : WebView2SideBySidePreviewController
	{
		protected override string ConvertFileToHtml(string filePath)
		{
			var markdownToHtmlConverter = new MarkdownToHtmlConverter();
			// The HTML file is written next to the input file, for example "a.md" becomes
			// "a.md.html", and that path is returned.
			var htmlFilePath = filePath + ".html";

			markdownToHtmlConverter.ConvertToHtml(filePath, htmlFilePath, true);
			return htmlFilePath;
		}

		protected override string GetCannotNavigateToSegmentMessageFormat()
		{
			return new LocalizableString(StringResources.SegmentNotFound).Content;
		}
	}
}
