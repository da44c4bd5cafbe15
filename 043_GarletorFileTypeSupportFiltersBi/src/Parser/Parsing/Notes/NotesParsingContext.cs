/*
 * Shares the footnote being built between the FNote start, ID and paragraph routes.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes
{
    internal class NotesParsingContext
    {
        public FNote NoteInProgress { get; set; }
    }
}
