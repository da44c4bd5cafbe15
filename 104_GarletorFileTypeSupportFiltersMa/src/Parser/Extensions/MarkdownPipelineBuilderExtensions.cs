/*
 * Adds a fluent AddExtension to MarkdownPipelineBuilder that appends one extension to its
 * Extensions list, without a duplicate check, and returns the same builder.
 */
using Markdig;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions
{
    internal static class MarkdownPipelineBuilderExtensions
    {
        public static MarkdownPipelineBuilder AddExtension(
            this MarkdownPipelineBuilder pipeline,
            IMarkdownExtension extension)
        {
            pipeline.Extensions.Add(extension);
            return pipeline;
        }
    }
}
