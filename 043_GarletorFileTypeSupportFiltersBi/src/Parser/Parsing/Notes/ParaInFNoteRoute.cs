/*
 * Attaches each paragraph that opens inside a footnote to the footnote in progress, reusing the
 * base route's Para start handling.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes
{
    internal class ParaInFNoteRoute : AbstractChildParaRoute
    {
        private readonly NotesParsingContext _notesContext;

        public ParaInFNoteRoute(ParaCreationContext paraContext, NotesParsingContext notesContext)
            : base(paraContext)
        {
            _notesContext = notesContext;
        }

        protected override void AddToParent(Para mifParagraph)
        {
            // NoteInProgress must already hold a footnote; the table or text-flow FNote route sets
            // it on the FNote start tag.
            _notesContext.NoteInProgress.Paras.Add(mifParagraph);
        }
    }
}
