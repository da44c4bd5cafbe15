/*
 * Swaps Markdig's normalize HtmlBlockRenderer for a subclass that writes each HTML block exactly
 * as the base renderer does and then adds one more line break.
 */
using Markdig;
using Markdig.Renderers;
using Markdig.Renderers.Normalize;
using Markdig.Syntax;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions
{
    internal class HtmlBlockExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            // Nothing to do
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            var renderers = renderer.ObjectRenderers;
            // Replace looks up the registered renderer by its type, so this override takes the
            // place of the stock one.
            renderers.Replace<HtmlBlockRenderer>(new HtmlBlockRendererOverride());
        }
    }

    internal class HtmlBlockRendererOverride : HtmlBlockRenderer
    {
        protected override void Write(NormalizeRenderer renderer, HtmlBlock obj)
        {
            base.Write(renderer, obj);
            // One extra line break after whatever the base renderer wrote.
            renderer.WriteLine();
        }
    }
}
