/*
 * Rewrites the notes parts listed in the shared notes context through the drawing text file
 * writer, using the notes dispatcher configuration, unless nothing needs changing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
	internal class NotesWriter : IArchivePartWriter
	{
		private readonly NotesWriterContext _notesWriterContext;
		private readonly DrawingTextFileWriter _drawingTextFileWriter;
		private readonly NotesDispatcherConfiguration _dispatcherConfiguration;
		private readonly FontMappingRulesInterpreter _fontMappingInterpreter;

		public NotesWriter(NotesWriterContext notesWriterContext, DrawingTextFileWriter drawingTextFileWriter, NotesDispatcherConfiguration dispatcherConfiguration, FontMappingRulesInterpreter fontMappingInterpreter)
		{
			_notesWriterContext = notesWriterContext;
			_drawingTextFileWriter = drawingTextFileWriter;
			_dispatcherConfiguration = dispatcherConfiguration;
			_fontMappingInterpreter = fontMappingInterpreter;
		}

		public void Execute()
		{
			// Any one true condition forces the write. For example, with no notes paragraph units
			// and no alignment change but font mapping applicable, the files are still rewritten.
			// The checks short-circuit left to right, so when paragraph units were found the other
			// two calls are never made.
			if (!_notesWriterContext.FoundNotesParagraphUnits && !_drawingTextFileWriter.ShouldChangeAlignmentAndDirectionality() && !_fontMappingInterpreter.CanApplyFontMapping())
				return;

			_drawingTextFileWriter.WriteFiles(_notesWriterContext.RelativeNotesPaths, _dispatcherConfiguration);
		}
	}
}
