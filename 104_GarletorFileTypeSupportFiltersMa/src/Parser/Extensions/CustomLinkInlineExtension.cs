/*
 * Plugs into a Markdig pipeline so that links are parsed by CustomLinkInlineParser in place of the
 * stock LinkInlineParser; the renderer-side setup does nothing.
 */
using Markdig;
using Markdig.Parsers.Inlines;
using Markdig.Renderers;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions
{
    internal class CustomLinkInlineExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            pipeline.InlineParsers.Replace<LinkInlineParser>(new CustomLinkInlineParser());
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
        }
    }
}
