/*
 * Replaces Markdig's normalize heading renderer with one that writes each heading back in the
 * style it was parsed from. ATX headings get one '#' per level and a space before their text,
 * while setext headings get their text followed by an underline on the next line. The swap happens
 * only in the renderer setup phase, because the builder phase has nothing to add.
 */
using Markdig;
using Markdig.Helpers;
using Markdig.Renderers;
using Markdig.Renderers.Normalize;
using Markdig.Syntax;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions
{
    internal class HeadingExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            // nothing to do here...
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            OrderedList<IMarkdownObjectRenderer> renderers = renderer.ObjectRenderers;
            renderers.Replace<HeadingRenderer>(new HeadingRendererOverride());
        }
    }

    internal class HeadingRendererOverride : NormalizeObjectRenderer<HeadingBlock>
    {
        protected override void Write(NormalizeRenderer renderer, HeadingBlock obj)
        {
            var headingChar = obj.HeaderChar;
            // A zero HeaderChar marks a setext heading; an ATX level 3 heading instead starts with
            // "### ".
            bool isSetext = headingChar == '\0';

            if (!isSetext)
            {
                renderer.Write(new string('#', obj.Level)).Write(' ');
            }

            renderer.WriteLeafInline(obj);

            if (isSetext)
            {
                // Level 1 gets "===" and every other level gets "---", so the underline length
                // never matches the source.
                renderer.WriteLine().Write(obj.Level == 1 ? "===" : "---");
            }

            renderer.FinishBlock(renderer.Options.EmptyLineAfterHeading);
        }
    }
}
