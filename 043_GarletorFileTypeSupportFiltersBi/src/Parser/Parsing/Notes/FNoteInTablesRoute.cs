/*
 * Starts a footnote that belongs to a table. On an FNote start tag it creates a new FNote, makes
 * it the shared note in progress, and appends it to the footnote list of the table being built.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes
{
    internal class FNoteInTablesRoute: FilterRoute<MifEntity>
    {
        private readonly NotesParsingContext _notesContext;
        private readonly TablesParsingContext _tablesParsingContext;

        public FNoteInTablesRoute(NotesParsingContext notesContext, TablesParsingContext tablesParsingContext)
        {
            _notesContext = notesContext;
            _tablesParsingContext = tablesParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "FNote" && message.Type == EntityType.CollectionStartTag;
        }

        protected override void Handle(MifEntity message)
        {
            // Setting NoteInProgress lets the ID and Para routes that follow fill this same
            // footnote. This relies on TableInProgress already being set when the FNote opens.
            _notesContext.NoteInProgress = new FNote();
            _tablesParsingContext.TableInProgress.Footnotes.Add(_notesContext.NoteInProgress);
        }
    }
}
