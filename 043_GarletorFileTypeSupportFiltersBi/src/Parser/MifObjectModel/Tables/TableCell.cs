/*
 * A table cell that holds its paragraphs in a list that starts empty.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables
{
    internal class TableCell
    {
        public TableCell()
        {
            Paragraphs = new List<Para>();
        }

        public List<Para> Paragraphs { get; }
    }
}
