/*
 * Holds the per-paragraph state that Match and PostProcess share: validity flags, the line being
 * tracked, and the delimiters, line breaks and cells collected so far.
 */
using System.Collections.Generic;
using Markdig.Extensions.Tables;
using Markdig.Syntax.Inlines;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions.TableExtensions
{
    internal class TableState
    {
        public TableState()
        {
            ColumnAndLineDelimiters = new List<Inline>();
            Cells = new List<TableCell>();
            EndOfLines = new List<Inline>();
        }

        public bool IsInvalidTable { get; set; }

        public bool LineHasPipe { get; set; }

        /// <summary>
        /// Local line index within the paragraph of the last pipe seen, moved forward by each
        /// recorded line end.
        /// </summary>
        public int LineIndex { get; set; }

        public List<Inline> ColumnAndLineDelimiters { get; }

        public List<TableCell> Cells { get; }

        public List<Inline> EndOfLines { get; }
    }
}
