/*
 * Picks out paragraph units that came from a notes part, which are marked by notes-relative-path
 * metadata in their default context. It stores them in the drawing-text writer context and records
 * on the notes writer context that at least one such unit was seen.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
    internal class NotesParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly NotesWriterContext _notesWriterContext;

        public NotesParagraphUnitRoute(DrawingTextWriterContext drawingTextWriterContext, NotesWriterContext notesWriterContext)
        {
            _drawingTextWriterContext = drawingTextWriterContext;
            _notesWriterContext = notesWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit unit = paragraphUnitFound.ParagraphUnit;

            // Units that lack this metadata key are declined and left for other routes.
            if (!unit.DefaultContextContainsMetadata(NotesConstants.NotesRelativePathMetaKey))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit notesParagraphUnit = paragraphUnitFound.ParagraphUnit;
            // The unit is added under the key "NotesRelativePath" to the drawing-text writer
            // context, which reaches this route and other writer components through their
            // constructors.
            _drawingTextWriterContext.Add(notesParagraphUnit, "NotesRelativePath");
            // The flag is set for every handled unit and is never cleared here, so it means at
            // least one notes unit was found.
            _notesWriterContext.FoundNotesParagraphUnits = true;
        }
    }
}
