/*
 * Replaces pipe-table inline parsing. Match runs on every '|', '\r' and '\n' inside a paragraph
 * and records pipe delimiters and line breaks in a TableState kept in
 * processor.ParserStates[Index], marking the table invalid when a line has no pipe. PostProcess
 * works in two phases. Before final processing it turns newly collected pipe delimiters back into
 * literal text. At final processing it walks the recorded delimiters in source order, cuts the
 * inline sequence between them into the cells and rows of a TableExtension, and puts that table in
 * place of the paragraph.
 */
using Markdig.Extensions.Tables;
using Markdig.Helpers;
using Markdig.Parsers;
using Markdig.Parsers.Inlines;
using Markdig.Renderers.Html;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions.TableExtensions
{
    internal class PipeTableParserReplacement : InlineParser, IPostInlineProcessor
    {
        private readonly LineBreakInlineParser _lineBreakParser;

        public PipeTableParserReplacement(LineBreakInlineParser lineBreakParser, PipeTableOptions options = null)
        {
            _lineBreakParser = lineBreakParser ?? throw new ArgumentNullException(nameof(lineBreakParser));
            // Line endings are opening characters too, so every line end in the paragraph passes
            // through Match and can be recorded as a row boundary.
            OpeningCharacters = new[] { '|','\n','\r'};
            Options = options ?? new PipeTableOptions();
        }

        public PipeTableOptions Options { get; }

        public override bool Match(InlineProcessor processor, ref StringSlice slice)
        {
            if (!(processor.Block is ParagraphBlock))
            {
                return false;
            }

            var c = slice.CurrentChar;
            // The state is created on the first match in a paragraph and cleared by PostProcess at
            // final processing.
            var tableState = processor.ParserStates[Index] as TableState;

            var isFirstLineEmpty = false;
            var position = processor.GetSourcePosition(slice.Start, out var globalLineIndex, out var column);
            // localLineIndex is the line number within the current paragraph, 0 for its first
            // line.
            var localLineIndex = globalLineIndex - processor.LineIndex;

            // Prerequisite for the table:
            // The pipe line must be reached from the start
            if (tableState == null)
            {
                if (processor.Inline != null) // a table must start at the beginning of a line
                {
                    if (localLineIndex > 0 || c == '\n' || c == '\r')
                    {
                        return false;
                    }
                }

                // isFirstLineEmpty is true only on the call that creates the state before anything
                // is parsed. It only matters when that character is a line ending: the line then
                // escapes the no-pipe check and its break is not recorded.
                if (processor.Inline == null)
                {
                    isFirstLineEmpty = true;
                }

                tableState = new TableState();
                processor.ParserStates[Index] = tableState;
            }

            if (c == '\n' || c == '\r')
            {
                HandleNewLine(isFirstLineEmpty, tableState, processor, ref slice);
            }
            else
            {
                HandleCharacter(processor, position, globalLineIndex, column, localLineIndex, tableState, ref slice);
            }

            return true;
        }

        private void HandleNewLine(bool isFirstLineEmpty, TableState tableState, InlineProcessor processor, ref StringSlice slice)
        {
            // A line that ends without any pipe invalidates the whole table; for example the lines
            // 'a | b', 'plain', 'c | d' stay as paragraph text.
            if (!isFirstLineEmpty && !tableState.LineHasPipe)
            {
                tableState.IsInvalidTable = true;
            }

            tableState.LineHasPipe = false;
            // The line-break parser creates the break inline at processor.Inline, which is then
            // recorded both as a row delimiter and in EndOfLines so it can be removed later.
            _lineBreakParser.Match(processor, ref slice);
            tableState.LineIndex++;

            if (!isFirstLineEmpty)
            {
                tableState.ColumnAndLineDelimiters.Add(processor.Inline);
                tableState.EndOfLines.Add(processor.Inline);
            }
        }

        private void HandleCharacter(InlineProcessor processor, int position, int globalLineIndex, int column, int localLineIndex, TableState tableState, ref StringSlice slice)
        {
            processor.Inline = new PipeTableDelimiterInline(this)
            {
                Span = { Start = position, End = position },
                Line = globalLineIndex,
                Column = column,
                LocalLineIndex = localLineIndex
            };

            var prevPipeLine = localLineIndex - tableState.LineIndex;
            if (prevPipeLine > 0)
            {
                tableState.IsInvalidTable = true;
            }

            tableState.LineHasPipe = true;
            tableState.LineIndex = localLineIndex;
            // The pipe character is consumed here, so it does not also appear as literal text.
            slice.NextChar();
            tableState.ColumnAndLineDelimiters.Add(processor.Inline);
        }

        public bool PostProcess(InlineProcessor state, Inline root, Inline lastChild, int postInlineProcessorIndex, bool isFinalProcessing)
        {
            var container = root as ContainerInline;
            var tableState = state.ParserStates[Index] as TableState;

            if (!isFinalProcessing)
            {
                // Before final processing, only stray delimiters are turned back into text; the
                // table itself is built on the final pass.
                return PostProcessHelper.HandleBeforeFinalProcessing(container, tableState, lastChild);
            }
            // The slot is cleared before any exit, so no state carries over to the next paragraph.
            state.ParserStates[Index] = null;
            // In each of these cases the paragraph is left as parsed; a last line without a pipe
            // is enough to reject the table.
            if (tableState == null || container == null || tableState.IsInvalidTable || !tableState.LineHasPipe)
            {
                return true;
            }

            var delimiters = tableState.ColumnAndLineDelimiters;

            var table = new TableExtension();

            // A null result means no alignment separator row was found among the delimiters.
            var alignmentsDefinition = HeaderRowHelper.FindHeaderRow(delimiters, out var wasColumnDefinitionDelimiterRemoved);

            table.WasColumnDefinitionDelimiterRemoved = wasColumnDefinitionDelimiterRemoved;

            // When RequireHeaderSeparator is set, a table without a separator row stays a
            // paragraph.
            if (Options.RequireHeaderSeparator && alignmentsDefinition == null)
            {
                return true;
            }

            // Copy attributes from the container to the table
            var attributes = state.Block.TryGetAttributes();
            attributes?.CopyTo(table.GetAttributes(), overwriteProperties: false, overwriteClasses: true);

            // Setting BlockNew makes the processor put the table in place of the paragraph.
            state.BlockNew = table;

            var cells = tableState.Cells;
            cells.Clear();

            // The delimiter list must end with a line break so that the last row is closed by
            // AddNewRow inside the loop.
            PostProcessHelper.ProcessEndOfTable(delimiters, tableState);

            TableRowExtension row = null;
            var delimitersRemovedForRow = 0;

            // A pipe closes the cell before it. A line break first turns any text left since the
            // last pipe into a final cell, then closes the row.
            for (var i = 0; i < delimiters.Count; i++)
            {
                var delimiter = delimiters[i];
                var pipeSeparator = delimiter as PipeTableDelimiterInline;
                var isLine = delimiter is LineBreakInline;

                // Initialize row
                if (row == null)
                {
                    // A pipe at the very start of a line is dropped without making a cell and is
                    // counted in delimitersRemovedForRow.
                    if (PostProcessHelper.HandleNullRow(pipeSeparator, delimiter, ref delimitersRemovedForRow, out row))
                    {
                        continue;
                    }
                }

                // The out arguments are bound crosswise to the method's parameter names, so here
                // endOfCell receives the first inline of the cell and beginOfCell receives the
                // last one.
                PostProcessHelper.FindBeginAndEndOfCell(delimiter, out var beginOfCell, out var endOfCell);
                                                
                // A pipe always produces a cell. A line break produces one only when content
                // trails the last pipe: more than one inline, or a single inline that is neither a
                // line break nor whitespace. For example 'a | b' yields the cell 'b', while 'a | '
                // yields nothing after the pipe.
                if (!isLine || (endOfCell != null && beginOfCell != null && (endOfCell != beginOfCell || !(endOfCell is LineBreakInline || (endOfCell is LiteralInline literalInline && literalInline.Content.IsEmptyOrWhitespace())))))
                {
                    if (!isLine)
                    {
                        delimiter.Remove();
                        delimitersRemovedForRow++;
                    }

                    // Leading whitespace is trimmed from the cell's first inline and trailing
                    // whitespace from its last.
                    PipeTableHelpers.TrimStart(endOfCell);
                    PipeTableHelpers.TrimEnd(beginOfCell);

                    // The cell's inlines, from its first one up to the next line break or pipe,
                    // are moved into a new container that becomes the content of the cell's
                    // paragraph.
                    var cellContainer = PostProcessHelper.CreateCellContainer(endOfCell);
                    PostProcessHelper.UpdateTable(cellContainer, row, cells);
                }

                // Add the row to the table at the end of a line
                PostProcessHelper.AddNewRow(ref delimitersRemovedForRow, ref row, table, isLine);
            }

            // Remove line breaks
            foreach (var lineBreakInline in tableState.EndOfLines)
            {
                // The recorded row-ending breaks, including any added by ProcessEndOfTable, are
                // removed from the tree now that the rows are built.
                lineBreakInline.Remove();
            }

            // Process the inlines of the cells
            var tableRow = (TableRow)table[0];
            // The first row is the header when RequireHeaderSeparator is set, and in every case
            // when a separator row was found. That separator is the second row; it is removed here
            // and its alignments become the column definitions.
            tableRow.IsHeader = Options.RequireHeaderSeparator;
            if (alignmentsDefinition != null)
            {
                tableRow.IsHeader = true;
                table.RemoveAt(1);
                table.ColumnDefinitions.AddRange(alignmentsDefinition);
            }

            foreach (var tableCell in cells)
            {
                var content = (ParagraphBlock)tableCell[0];
                // The cells now sit outside the paragraph's inline tree, so each one is run
                // through the post-processors that come after this one, marked as final.
                state.PostProcessInlines(postInlineProcessorIndex + 1, content.Inline, null, true);
            }

            cells.Clear();

            // Returning false ends post-processing of this root; the later processors have already
            // run on every cell above.
            return false;
        }
    }

    /// <summary>
    /// Steps of PipeTableParserReplacement.PostProcess. They share the delimiter list and
    /// TableState passed in, change the inline tree in place, and carry the current row and the
    /// removed-pipe count through ref parameters.
    /// </summary>
    internal static class PostProcessHelper
    {
        public static bool HandleBeforeFinalProcessing(ContainerInline container, TableState tableState, Inline lastChild)
        {
            if (container == null || tableState == null)
            {
                return true;
            }

            // Walks from the root's last child down through nested last children until it reaches
            // lastChild, collecting every pipe delimiter found on that path.
            Inline current = container.LastChild;
            List<PipeTableDelimiterInline> delimitersToRemove = null;
            while (current != null)
            {
                if (current is PipeTableDelimiterInline pipeDelimiter)
                {
                    if (delimitersToRemove == null)
                    {
                        delimitersToRemove = new List<PipeTableDelimiterInline>();
                    }
                    delimitersToRemove.Add(pipeDelimiter);
                }

                if (current == lastChild)
                {
                    break;
                }

                if (current is ContainerInline currentContainer)
                {
                    current = currentContainer.LastChild;
                    continue;
                }

                current = null;
            }

            if (delimitersToRemove != null)
            {
                // At this point we need to remove all the delimiters that are not attached to a table
                TransformDelimitersInInline(delimitersToRemove, tableState);
            }

            return true;
        }

        private static void TransformDelimitersInInline(List<PipeTableDelimiterInline> delimitersToRemove, TableState tableState)
        {
            var isFirstColumn = false;
            var isLastColumn = false;

            for (var index = 0; index < delimitersToRemove.Count; index++)
            {
                var delimiter = delimitersToRemove[index];

                // Each collected delimiter becomes literal text and is dropped from
                // ColumnAndLineDelimiters, so the final pass no longer treats it as a column
                // boundary.
                delimiter.ReplaceByLiteral();

                var columnAndLineDelimiters = tableState.ColumnAndLineDelimiters;
                var delimiterIndex = columnAndLineDelimiters.IndexOf(delimiter);

                // Only the first and the last removed delimiter are checked against their
                // neighbours in the list. If neither had a pipe delimiter beside it, LineHasPipe
                // is cleared and the current line counts as having no pipe.
                if (index == 0)
                {
                    isFirstColumn = delimiterIndex > 0 && columnAndLineDelimiters[delimiterIndex - 1] is PipeTableDelimiterInline;
                }
                else if (index + 1 == delimitersToRemove.Count)
                {
                    isLastColumn = delimiterIndex + 1 < columnAndLineDelimiters.Count &&
                                    columnAndLineDelimiters[delimiterIndex + 1] is PipeTableDelimiterInline;
                }

                tableState.ColumnAndLineDelimiters.Remove(delimiter);
            }

            if (!isFirstColumn && !isLastColumn)
            {
                tableState.LineHasPipe = false;
            }
        }

        public static void ProcessEndOfTable(List<Inline> delimiters, TableState tableState)
        {
            // Add a new line delimiter at the end of the last delimiter,
            // if the last delimiter is not already a line delimiter.
            var current = delimiters[delimiters.Count - 1];
            if (!(current is LineBreakInline))
            {
                Inline lastChild;
                // Descends to the deepest last child so the break goes after the final inline of
                // the table text; an empty container receives the break as a child instead.
                while (current is ContainerInline container && (lastChild = container.LastChild) != null)
                {
                    current = lastChild;
                }

                var lineBreak = new LineBreakInline();

                // Container are supposed to be already processed at this stage
                if (current is ContainerInline currentContainer)
                {
                    currentContainer.AppendChild(lineBreak);
                }
                else
                {
                    current.InsertAfter(lineBreak);
                }

                // The break is also recorded in EndOfLines so PostProcess removes it again once
                // the rows are built.
                delimiters.Add(lineBreak);
                tableState.EndOfLines.Add(lineBreak);
            }
        }

        public static void AddNewRow(ref int delimitersRemovedForRow, ref TableRowExtension row, Table table, bool isLine)
        {
            if (isLine)
            {
                // The table takes its span and position from its first row.
                if (table.Span.IsEmpty)
                {
                    table.Span = row.Span;
                    table.Line = row.Line;
                    table.Column = row.Column;
                }

                table.Add(row);

                // The flag is set when more pipes were removed than cells were made; for example
                // '| a | b |' removes three pipes for two cells.
                if (delimitersRemovedForRow > row.Count)
                {
                    row.WasEndDelimiterRemoved = true;
                }

                delimitersRemovedForRow = 0;
                row = null;
            }
        }

        /// <summary>
        /// Walks backwards from the delimiter through previous siblings, climbing to the parent
        /// when none is left, and stops at a line break or the top of the tree. endOfCell is the
        /// first inline met, which is the cell's last inline, and beginOfCell is the furthest one.
        /// Reaching a pipe delimiter or the parentless root container sets beginOfCell to that
        /// container's first child, where the cell's text starts; if nothing was passed before
        /// that, both outputs take that child.
        /// </summary>
        public static void FindBeginAndEndOfCell(Inline delimiter, out Inline endOfCell, out Inline beginOfCell)
        {
            endOfCell = null;
            beginOfCell = null;
            var inline = delimiter;
            while (true)
            {
                inline = inline.PreviousSibling ?? inline.Parent;
                if (inline == null || inline is LineBreakInline)
                {
                    break;
                }

                if (inline is PipeTableDelimiterInline ||
                    inline.GetType() == typeof(ContainerInline) && inline.Parent == null)
                {
                    beginOfCell = ((ContainerInline) inline).FirstChild;
                    if (endOfCell != null)
                    {
                        break;
                    }
                    endOfCell = beginOfCell;
                    return;
                }

                beginOfCell = inline;
                if (endOfCell == null)
                {
                    endOfCell = beginOfCell;
                }
            }
        }

        public static bool HandleNullRow(PipeTableDelimiterInline pipeSeparator, Inline delimiter, ref int delimitersRemovedForRow, out TableRowExtension row)
        {
            row = new TableRowExtension();

            if (pipeSeparator != null)
            {
                // A pipe with no previous sibling, or one right after a line break, is a leading
                // pipe. It is removed and counted, and the caller moves to the next delimiter with
                // the new row still open.
                if (delimiter.PreviousSibling == null ||
                    delimiter.PreviousSibling is LineBreakInline)
                {

                    delimiter.Remove();
                    delimitersRemovedForRow = delimitersRemovedForRow + 1;
                    return true;
                }
            }
            return false;
        }
        public static ContainerInline CreateCellContainer(Inline beginOfCell)
        {
            var cellContainer = new ContainerInline();
            var inline = beginOfCell;
            while (inline != null && !PipeTableHelpers.IsLine(inline) && !(inline is PipeTableDelimiterInline))
            {
                var next = inline.NextSibling; // Get next first as we are going to remove inline from its sibling
                inline.Remove();
                // The container's span starts at the first moved inline, and its end grows with
                // each inline that follows.
                if (cellContainer.Span.IsEmpty)
                {
                    cellContainer.Line = inline.Line;
                    cellContainer.Column = inline.Column;
                    cellContainer.Span = inline.Span;
                }
                cellContainer.AppendChild(inline);
                cellContainer.Span.End = inline.Span.End;
                inline = next;
            }

            return cellContainer;
        }
        public static void UpdateTable(ContainerInline cellContainer, TableRowExtension row, List<TableCell> cells)
        {
            // Each cell wraps its inlines in a ParagraphBlock inside a TableCell, both sharing the
            // container's span; the row takes its span from its first cell.
            var paragraph = new ParagraphBlock
            {
                Span = cellContainer.Span,
                Line = cellContainer.Line,
                Column = cellContainer.Column,
                Inline = cellContainer,
            };
            var cell = new TableCell
            {
                Span = cellContainer.Span,
                Line = cellContainer.Line,
                Column = cellContainer.Column
            };
            cell.Add(paragraph);

            if (row.Span.IsEmpty)
            {
                row.Span = cellContainer.Span;
                row.Line = cellContainer.Line;
                row.Column = cellContainer.Column;
            }
            row.Add(cell);

            // The cell is also listed in cells so that PostProcess can run the remaining inline
            // processors on it.
            cells.Add(cell);
        }
    }
}
