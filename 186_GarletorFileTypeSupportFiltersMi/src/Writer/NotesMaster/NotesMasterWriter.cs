/*
 * Rewrites the single notes master part through the drawing text file writer with the notes master
 * dispatcher configuration. It does so only when a notes master path is known and something needs
 * changing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterWriter : IArchivePartWriter
	{
		private readonly NotesMasterWriterContext _notesMasterWriterContext;
		private readonly DrawingTextFileWriter _drawingTextFileWriter;
		private readonly NotesMasterDispatcherConfiguration _dispatcherConfiguration;
		private readonly FontMappingRulesInterpreter _fontMappingInterpreter;

		public NotesMasterWriter(NotesMasterWriterContext notesMasterWriterContext, DrawingTextFileWriter drawingTextFileWriter, NotesMasterDispatcherConfiguration dispatcherConfiguration, FontMappingRulesInterpreter fontMappingInterpreter)
		{
			_notesMasterWriterContext = notesMasterWriterContext;
			_drawingTextFileWriter = drawingTextFileWriter;
			_dispatcherConfiguration = dispatcherConfiguration;
			_fontMappingInterpreter = fontMappingInterpreter;
		}

		public void Execute()
		{
			// Without a notes master path there is no part to write, so the remaining checks are
			// skipped.
			if (_notesMasterWriterContext.RelativeNotesMasterPath == null)
				return;

			// Writes if any one of these holds: paragraph units were found, an alignment or
			// directionality change is wanted, or font mapping applies. For example, no units and
			// no alignment change but applicable font mapping still writes.
			if (!_notesMasterWriterContext.FoundNotesMasterParagraphUnits && !_drawingTextFileWriter.ShouldChangeAlignmentAndDirectionality() && !_fontMappingInterpreter.CanApplyFontMapping())
				return;

			// The single path is wrapped in a one-element list before being passed to WriteFiles.
			var relativeNotesMasterPaths = new List<string>
			{
				_notesMasterWriterContext.RelativeNotesMasterPath
			};

			_drawingTextFileWriter.WriteFiles(relativeNotesMasterPaths, _dispatcherConfiguration);
		}
	}
}
