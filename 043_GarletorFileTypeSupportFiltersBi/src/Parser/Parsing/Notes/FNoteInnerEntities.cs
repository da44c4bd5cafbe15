/*
 * Copies the value of an ID entity into the footnote currently in progress.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes
{
    internal class FNoteInnerEntities:FilterRoute<MifEntity>
    {
        private readonly NotesParsingContext _notesContext;

        public FNoteInnerEntities(NotesParsingContext notesContext)
        {
            _notesContext = notesContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The match is on name alone, whatever the entity type. It relies on an FNote start
            // route having set NoteInProgress first.
            return message.Name == "ID";
        }

        protected override void Handle(MifEntity message)
        {
            _notesContext.NoteInProgress.Id = message.Value;
        }
    }
}
