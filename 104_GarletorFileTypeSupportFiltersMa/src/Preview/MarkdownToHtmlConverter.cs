using System.IO;
using System.Net;
using System.Text;
using Markdig;
using Garletor.FileTypeSupport.Filters.Markdown.Preview.Helpers;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
	/// <summary>
	/// Renders a Markdown file as an HTML page for the previews. For the internal previews the segment markers the
	/// preview writer left in the text are turned into the elements the preview navigates by.
	/// </summary>
	internal class MarkdownToHtmlConverter
	{
		private static readonly MarkdownPipeline Pipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();

		public void ConvertToHtml(string markdownFilePath, string htmlFilePath, bool isInternalPreview)
		{
			var markdown = File.ReadAllText(markdownFilePath);
			var html = new StringBuilder()
				.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"/><title>")
				.Append(WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(markdownFilePath)))
				.Append("</title></head><body>")
				.Append(Markdig.Markdown.ToHtml(markdown, Pipeline))
				.Append("</body></html>")
				.ToString();

			if (isInternalPreview)
			{
				new HtmlPreviewTweaker().AlterHtmlDataObjectModel(html, htmlFilePath);
			}
			else
			{
				File.WriteAllText(htmlFilePath, html, new UTF8Encoding(false));
			}
		}
	}
}
