/*
 * Result for a cell's paragraph: either a skipped-color flag or the mapped formatting group.
 */
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting
{
    internal class CellParagraphFormatting
    {
        public bool HasSkippedColor { get; set; }
        public IFormattingGroup ParagraphFormatting { get; set; }
    }
}
