/*
 * Registers the admonition block parser with the pipeline and its renderer with the output
 * renderer, adding each one only if it is not already present.
 */
using Markdig;
using Markdig.Renderers;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions
{
    internal class AdmonitionExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            pipeline.BlockParsers.AddIfNotAlready<AdmonitionBlockParser>();
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            renderer.ObjectRenderers.AddIfNotAlready<AdmonitionRenderer>();
        }
    }
}
