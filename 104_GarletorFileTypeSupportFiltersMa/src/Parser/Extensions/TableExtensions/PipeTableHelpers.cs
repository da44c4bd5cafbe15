/*
 * Helpers over the inline tree for pipe-table processing: they detect line breaks and pipes that
 * begin a line, strip whitespace at the edges of cells, and test for empty or whitespace-only
 * inlines.
 */
using Markdig.Syntax.Inlines;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions.TableExtensions
{
    internal static class PipeTableHelpers
    {
        public static bool IsLine(Inline inline)
        {
            return inline is LineBreakInline;
        }

        public static bool IsStartOfLineColumnDelimiter(Inline inline)
        {
            if (inline == null) return false;

            var previousSibling = inline.PreviousSibling;
            // The inline counts as starting a line when nothing precedes it, or when a single
            // whitespace-only literal precedes it and nothing or a line break comes before that
            // literal. A null inline gives false.
            if (previousSibling == null) return true;

            if (previousSibling is LiteralInline previousLiteral)
            {
                if (!previousLiteral.Content.IsEmptyOrWhitespace())
                {
                    return false;
                }

                previousSibling = previousSibling.PreviousSibling;
            }

            return previousSibling == null || IsLine(previousSibling);
        }

        public static void TrimStart(Inline inline)
        {
            // Descends through the first children of nested containers, but not into delimiter
            // inlines, so a literal nested inside emphasis still loses its leading whitespace.
            while (inline is ContainerInline container && !(inline is DelimiterInline))
            {
                inline = container.FirstChild;
            }

            if (inline is LiteralInline literalInline)
            {
                literalInline.Content.TrimStart();
            }
        }

        public static void TrimEnd(Inline inline)
        {
            // Only literals are trimmed; any other inline is left as it is.
            if (inline is LiteralInline literalInline)
            {
                literalInline.Content.TrimEnd();
            }
        }

        public static bool IsNullOrSpace(Inline inline)
        {
            // Null counts as space, and any inline that is not a literal counts as content.
            if (inline == null) return true;
            return inline is LiteralInline literalInline && literalInline.Content.IsEmptyOrWhitespace();
        }
    }
}
