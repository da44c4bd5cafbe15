/*
 * Picks out paragraph units that belong to the notes master, adds them to the drawing text writer
 * context and records that notes master content was found. NotesMasterWriter reads that flag when
 * it runs, so this routing must happen before the writer executes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterParagraphUnitRoute : IRoute<ParagraphUnitFound>
	{
		private readonly DrawingTextWriterContext _drawingTextWriterContext;
		private readonly NotesMasterWriterContext _notesMasterWriterContext;

		public NotesMasterParagraphUnitRoute(DrawingTextWriterContext drawingTextWriterContext, NotesMasterWriterContext notesMasterWriterContext)
		{
			_drawingTextWriterContext = drawingTextWriterContext;
			_notesMasterWriterContext = notesMasterWriterContext;
		}

		public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
		{
			var paragraphUnit = paragraphUnitFound.ParagraphUnit;
			// A unit qualifies only when its default context carries the notes master relative
			// path metadata key. Units without that key are left to other routes.
			if (!paragraphUnit.DefaultContextContainsMetadata(NotesConstants.NotesMasterRelativePathMetaKey))
				return false;

			return true;
		}

		public void Handle(ParagraphUnitFound paragraphUnitFound)
		{
			var paragraphUnit = paragraphUnitFound.ParagraphUnit;
			// The unit is stored under the NotesMasterRelativePath key in the shared drawing text
			// writer context.
			_drawingTextWriterContext.Add(paragraphUnit, "NotesMasterRelativePath");
			// Setting this flag alone is enough for NotesMasterWriter to rewrite the part,
			// provided a notes master path is set.
			_notesMasterWriterContext.FoundNotesMasterParagraphUnits = true;
		}
	}
}
