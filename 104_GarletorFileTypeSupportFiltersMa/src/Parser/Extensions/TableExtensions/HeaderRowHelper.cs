/*
 * Scans a row's inline delimiters for a pipe table's separator line, such as "|:--|--:|", and
 * turns it into column definitions with alignment. FindHeaderRow takes the first delimiter that
 * PipeTableHelpers.IsLine accepts and walks the delimiters after it. For each one it parses the
 * literal text before it with ParseHeaderString, which uses ParseColumnHeaderDetect to read
 * optional colons around a run of dashes. It returns null unless a definition line was recognised,
 * and reports through its out flag whether there were more column delimiters than definitions.
 */
using System.Collections.Generic;
using Markdig.Extensions.Tables;
using Markdig.Helpers;
using Markdig.Syntax.Inlines;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions.TableExtensions
{
    internal static class HeaderRowHelper
    {
        public static List<TableColumnDefinition> FindHeaderRow(List<Inline> delimiters, out bool wasPipeSeparatorRemoved)
        {
            bool definitionParsed = false;
            List<TableColumnDefinition> columnDescriptors = null;
            var columnDelimiterCount = 0;
            // Only the first line delimiter is used: the unconditional break after the inner walk
            // ends this loop.
            for (var i = 0; i < delimiters.Count; i++)
            {
                var isMatch = PipeTableHelpers.IsLine(delimiters[i]);
                if (!isMatch)
                {
                    continue;
                }

                for (var j = i + 1; j < delimiters.Count; j++)
                {
                    var currentInline = delimiters[j];
                    // Line breaks are not column delimiters, so they stay out of the count that
                    // sets wasPipeSeparatorRemoved.
                    if (!(currentInline is LineBreakInline))
                    {
                        columnDelimiterCount++;
                    }

                    var nextInline = j + 1 < delimiters.Count
                        ? delimiters[j + 1]
                        : null;

                    if (columnDescriptors == null)
                    {
                        columnDescriptors = new List<TableColumnDefinition>();
                    }

                    var pipe = currentInline as PipeTableDelimiterInline;
                    // A pipe right after the line start carries no column text and is skipped. If
                    // a line break follows it directly, the line is a lone "|" and counts as one
                    // default column.
                    if (j == i + 1 && PipeTableHelpers.IsStartOfLineColumnDelimiter(pipe))
                    {
                        if (!(nextInline is LineBreakInline) || pipe == null)
                        {
                            continue;
                        }

                        definitionParsed = true;
                        columnDescriptors.Add(new TableColumnDefinition());
                        break;
                    }

                    var material =
                        ParseHeaderString(currentInline.PreviousSibling, out var columnAlign);

                    // Text before a delimiter that is not a dash run means this is not a separator
                    // line. Stopping here leaves definitionParsed false, so null is returned.
                    if (currentInline.PreviousSibling != null && !material)
                    {
                        break;
                    }

                    // A pipe always adds a column, but a line break adds one only when the text
                    // before it parsed.
                    if (!(currentInline is LineBreakInline))
                    {
                        columnDescriptors.Add(new TableColumnDefinition { Alignment = columnAlign });
                    }
                    else if (material)
                    {
                        columnDescriptors.Add(new TableColumnDefinition { Alignment = columnAlign });
                    }

                    // At the last delimiter the trailing text decides. Blank text ends
                    // successfully, a dash run adds one more column and succeeds, and anything
                    // else fails.
                    if (nextInline == null)
                    {
                        var current = pipe?.FirstChild ?? currentInline.NextSibling;
                        var headerEmpty = PipeTableHelpers.IsNullOrSpace(current);
                        if (headerEmpty)
                        {
                            definitionParsed = true;
                            break;
                        }

                        var headerParsed = ParseHeaderString(current, out columnAlign);
                        if (!headerParsed)
                        {
                            break;
                        }

                        definitionParsed = true;
                        columnDescriptors.Add(new TableColumnDefinition { Alignment = columnAlign });

                        break;
                    }

                    // Reaching the next line delimiter ends the definition line successfully.
                    if (PipeTableHelpers.IsLine(currentInline))
                    {
                        definitionParsed = true;
                        break;
                    }
                }

                break;
            }

            // The lifted comparison is false when columnDescriptors is null. With 3 counted
            // delimiters and 2 definitions, it is true.
            wasPipeSeparatorRemoved = columnDelimiterCount > columnDescriptors?.Count;

            // Columns collected before a failed match are discarded.
            return definitionParsed ? columnDescriptors : null;
        }

        public static bool ParseHeaderString(Inline inline, out TableColumnAlign? align)
        {
            // The Left default only matters on the false path; a successful detect overwrites it.
            align = TableColumnAlign.Left;
            if (!(inline is LiteralInline literal))
            {
                return false;
            }
            var slice = literal.Content;

            if (HeaderRowHelper.ParseColumnHeaderDetect(ref slice, '-', out align))
            {
                // Success also needs the whole literal to be used up: " :---: " gives true with
                // Center, while "--x" gives false because 'x' remains.
                return slice.CurrentChar == 0;
            }

            return false;
        }

        public static bool ParseColumnHeaderDetect(ref StringSlice slice, char delimiterChar, out TableColumnAlign? align)
        {
            // Called here with '-'. A '\0' delimiter accepts '=' or '-' and then locks to
            // whichever comes first.
            align = TableColumnAlign.Left;
            slice.TrimStart();
            
            var c = slice.CurrentChar;
            var leftMatch = false;
            var rightMatch = false;
            if (c == ':')
            {
                leftMatch = true;
                slice.NextChar();
            }
            slice.TrimStart();

            // If we have a specific delimiter char to match, we only expect this one
            c = slice.CurrentChar;
            if (delimiterChar == '\0')
            {
                if (c != '=' && c != '-')
                {
                    return false;
                }
                delimiterChar = c;
            }

            var count = 0;
            while (c == delimiterChar)
            {
                c = slice.NextChar();
                count++;
            }

            // A colon with no dashes, such as ":", is not a column header.
            if (count == 0)
            {
                return false;
            }

            slice.TrimStart();
            if (slice.CurrentChar == ':')
            {
                rightMatch = true;
                slice.NextChar();
            }
            slice.TrimStart();

            // Both colons give Center, a left colon only gives Left, and a right colon only gives
            // Right. Plain dashes give null, meaning no explicit alignment.
            if (leftMatch & rightMatch)
            {
                align = TableColumnAlign.Center;
            }
            else if (leftMatch)
            {
                align = TableColumnAlign.Left;
            }
            else if (rightMatch)
            {
                align = TableColumnAlign.Right;
            }
            else
            {
                align = null;
            }

            // Trailing text after the dashes is not rejected here; ParseHeaderString checks that
            // the slice is used up.
            return true;
        }
    }
}
