/*
 * Starts a footnote that belongs to a text flow. On an FNote start tag it creates a new FNote,
 * shares it through the notes context, and appends it to the footnote list of the flow being
 * built.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextFlows;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Notes
{
    internal class FNoteInTextFlowRoute : FilterRoute<MifEntity>
    {
        private readonly TextFlowCreationContext _textFlowContext;
        private readonly NotesParsingContext _notesContext;

        public FNoteInTextFlowRoute(NotesParsingContext notesContext, TextFlowCreationContext textFlowContext)
        {
            _notesContext = notesContext;
            _textFlowContext = textFlowContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "FNote" && message.Type == EntityType.CollectionStartTag;
        }

        protected override void Handle(MifEntity message)
        {
            _notesContext.NoteInProgress = new FNote();
            // The same FNote object is both NoteInProgress and the flow's new entry. Later ID and
            // Para entities therefore fill the footnote the text flow holds.
            _textFlowContext.TextFlowInProgress.Footnotes.Add(_notesContext.NoteInProgress);
        }
    }
}
