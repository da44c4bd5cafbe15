/*
 * Pairs one piece of comment text with the run properties that format it; both are settable and
 * start as null.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments.Formatting
{
    internal class CommentTextRun
    {
        public RunProperties RunProperties { get; set; }
        public string Text { get; set; }
    }
}
