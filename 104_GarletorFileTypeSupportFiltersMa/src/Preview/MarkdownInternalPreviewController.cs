/*
 * Converts the Markdown file to an HTML file next to it for the WebView2 internal preview, and
 * supplies the localized message for a segment that cannot be found.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
	internal class MarkdownInternalPreviewController : WebView2InternalPreviewController
	{
		protected override string ConvertFileToHtml(string filePath)
		{
			var markdownToHtmlConverter = new MarkdownToHtmlConverter();
			// The HTML is written to the source path with ".html" added, and that path is returned
			// for the WebView2 control to load.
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
