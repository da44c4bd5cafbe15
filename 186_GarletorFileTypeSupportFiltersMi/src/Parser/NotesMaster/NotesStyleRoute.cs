/*
 * When the notesStyle closing tag is reached, stores the text list styles gathered in the drawing
 * formatting context on the notes master context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    internal class NotesStyleRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly NotesMasterContext _notesMasterContext;

        public NotesStyleRoute(DrawingFormattingContext drawingFormattingContext, NotesMasterContext notesMasterContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
            _notesMasterContext = notesMasterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Acts only on the end tag, when every element inside notesStyle has already been read
            // and its list styles collected.
            if (!entity.LocalNameIs("notesStyle") || !entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            _notesMasterContext.NotesTextStyles = _drawingFormattingContext.TextListStyles;
        }
    }
}
