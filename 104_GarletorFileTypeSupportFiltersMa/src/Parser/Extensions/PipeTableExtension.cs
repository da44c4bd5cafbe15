/*
 * Registers pipe-table parsing and a normalize renderer that writes tables back as Markdown pipe
 * syntax. During builder setup a PipeTableBlockParser goes to the front of the block parsers, and
 * a PipeTableParserReplacement goes in before the emphasis parser. Rendering writes the header
 * row, then a delimiter row built from the column definitions, then each body row. Flags on
 * TableExtension and TableRowExtension restore a closing '|' wherever one was removed. Cells are
 * written without padding, so column widths from the source are not kept.
 */
using Markdig;
using Markdig.Extensions.Tables;
using Markdig.Helpers;
using Markdig.Parsers;
using Markdig.Parsers.Inlines;
using Markdig.Renderers;
using Markdig.Renderers.Normalize;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions.TableExtensions;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions
{
    internal class PipeTableExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            // Makes the parsed objects carry exact source spans.
            pipeline.PreciseSourceLocation = true;
            if (!pipeline.BlockParsers.Contains<PipeTableBlockParser>())
            {
                // The Contains checks make Setup repeatable, so calling it twice never inserts a
                // second parser.
                pipeline.BlockParsers.Insert(0, new PipeTableBlockParser()); // must be added before list and quotes
            }

            var lineBreakParser = pipeline.InlineParsers.FindExact<LineBreakInlineParser>();
            if (!pipeline.InlineParsers.Contains<PipeTableParserReplacement>())
            {
                // The line-break parser is passed along as it was found in the inline parser list.
                pipeline.InlineParsers.InsertBefore<EmphasisInlineParser>(new PipeTableParserReplacement(lineBreakParser, null));
            }
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            var htmlRenderer = renderer.ObjectRenderers;
            if (htmlRenderer != null && !htmlRenderer.Contains<PipeTableRenderer>())
            {
                // The renderer is appended only if no renderer of this type is registered yet.
                htmlRenderer.Add(new PipeTableRenderer());
            }
        }
    }

    internal class PipeTableRenderer : NormalizeObjectRenderer<TableExtension>
    {
        protected override void Write(NormalizeRenderer renderer, TableExtension table)
        {
            WriterHeaderRow(renderer, table);

            // Row 0 is the header, so body rows start at 1. Every row is cast to
            // TableRowExtension, so a plain TableRow here would throw.
            for (var rowIndex = 1; rowIndex < table.Count; rowIndex++)
            {
                WriteRow(renderer, (TableRowExtension)table[rowIndex]);
            }

            // This follows the last row's own line break, so the table ends with an empty line.
            renderer.Writer.WriteLine();
        }

        private void WriterHeaderRow(NormalizeRenderer renderer, TableExtension table)
        {
            var headerRow = (TableRowExtension)table[0];
            foreach (var headerCell in headerRow)
            {
                var cell = (TableCell)headerCell;
                WriteCell(renderer, cell);
            }

            if (headerRow.WasEndDelimiterRemoved)
            {
                // Writes back the closing pipe the row had before its end delimiter was removed.
                renderer.Write("|");
            }

            WriteHeaderDelimiter(renderer, table);
        }

        private void WriteHeaderDelimiter(NormalizeRenderer renderer, TableExtension table)
        {
            renderer.WriteLine();

            // One segment is written per column definition, whatever the number of cells in each
            // row.
            foreach (var column in table.ColumnDefinitions)
            {
                var align = column.Alignment;
                WriteHeaderDelimiterWithAlignment(align, renderer);
            }

            if (table.WasColumnDefinitionDelimiterRemoved)
            {
                renderer.Write("|");
            }

            renderer.WriteLine();
        }

        private void WriteHeaderDelimiterWithAlignment(TableColumnAlign? align, NormalizeRenderer renderer)
        {
            // For example, Center writes "|:----------:" and a null alignment writes plain
            // "|----------".
            if (align.HasValue)
            {
                switch (align.Value)
                {
                    case TableColumnAlign.Center:
                        renderer.Write("|:----------:");
                        break;

                    case TableColumnAlign.Left:
                        renderer.Write("|:----------");
                        break;

                    case TableColumnAlign.Right:
                        renderer.Write("|----------:");
                        break;
                }
            }
            else
            {
                renderer.Write("|----------");
            }
        }

        private void WriteRow(NormalizeRenderer renderer, TableRowExtension row)
        {
            foreach (var rowCell in row)
            {
                var cell = (TableCell)rowCell;
                WriteCell(renderer, cell);
            }

            if (row.WasEndDelimiterRemoved)
            {
                renderer.Write("|");
            }

            renderer.WriteLine();
        }

        private void WriteCell(NormalizeRenderer renderer, TableCell cell)
        {
            // A cell "a" comes out as "| a", with no padding. The row's closing pipe comes only
            // from the row flag.
            renderer.Write("| ");
            renderer.WriteChildren(cell);
        }
    }

    internal class TableExtension : Table
    {
        /// <summary>
        /// When true, the renderer appends a closing '|' to the header delimiter row.
        /// </summary>
        public bool WasColumnDefinitionDelimiterRemoved { get; set; }
    }

    internal class TableRowExtension : TableRow
    {
        /// <summary>
        /// When true, the renderer appends a closing '|' after this row's last cell.
        /// </summary>
        public bool WasEndDelimiterRemoved { get; set; }
    }
}
