/*
 * Before the external application opens the preview file, converts the Markdown temp file to an
 * HTML file next to it. The base launcher then opens the HTML file.
 */
using System.Diagnostics;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
	internal class ExternalPreviewApplication : GenericExteralPreviewApplication
	{
		private readonly MarkdownToHtmlConverter _markdownToHtmlConverter;

		public ExternalPreviewApplication()
		{
			_markdownToHtmlConverter = new MarkdownToHtmlConverter();
		}

		protected override Process LaunchApplicationForFile(TempFileManager managedTempFile)
		{
			// The output name adds ".html" to the full temp path. For example, "doc.md" becomes
			// "doc.md.html".
			var htmlPath = managedTempFile.FilePath + ".html";

			// The third argument here is false. The internal preview controllers pass true.
			_markdownToHtmlConverter.ConvertToHtml(managedTempFile.FilePath, htmlPath, false);

			var htmlManagedTempFile = new TempFileManager(htmlPath);

			return base.LaunchApplicationForFile(htmlManagedTempFile);
		}
	}
}
