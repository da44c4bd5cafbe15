using System.IO;
using System.Net;
using System.Text;
using Markdig;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.Services
{
	/// <summary>
	/// Makes the page a tip shows: its Markdown file (the tip's Content, in the tips folder; the tip's
	/// description when it has none) as HTML, styled by the tips' style sheet when there is one.
	/// </summary>
	internal class MarkDownToHtmlConverter : IMarkDownToHtmlConverter
	{
		private static readonly MarkdownPipeline Pipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();

		public string GetHtml(string path, Tip tipInfo)
		{
			var markdown = tipInfo.Description ?? string.Empty;
			if (!string.IsNullOrEmpty(tipInfo.Content))
			{
				var contentFile = Path.Combine(path ?? string.Empty, tipInfo.Content);
				if (File.Exists(contentFile))
				{
					markdown = File.ReadAllText(contentFile);
				}
			}

			var html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"/>");
			var cssFile = PathService.GetCssFilePath();
			if (File.Exists(cssFile))
			{
				html.Append("<style>").Append(File.ReadAllText(cssFile)).Append("</style>");
			}
			html.Append("<title>").Append(WebUtility.HtmlEncode(tipInfo.Title ?? string.Empty)).Append("</title></head><body>");
			html.Append(Markdown.ToHtml(markdown, Pipeline));
			html.Append("</body></html>");
			return html.ToString();
		}
	}
}
