/*
 * Holds a settable Markdig pipeline, which stays null until something assigns it.
 */
using Markdig;

namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts
{
	internal class MarkdigContext
	{
		public MarkdownPipeline MarkdownPipeline { get; set; }
	}
}
