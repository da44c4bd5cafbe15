/*
 * Writes one relationship file for each notes part path held in the shared notes context, handing
 * the output to the illustration relationship service. The paths must already be in the context
 * when Execute runs, and an empty list writes nothing.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
	internal class NotesRelationshipWriter : IArchivePartWriter
	{
		private readonly NotesWriterContext _notesWriterContext;
		private readonly IllustrationRelationshipWriterService _relationshipWriterService;

		public NotesRelationshipWriter(NotesWriterContext notesWriterContext, IllustrationRelationshipWriterService relationshipWriterService)
		{
			_notesWriterContext = notesWriterContext;
			_relationshipWriterService = relationshipWriterService;
		}

		public void Execute()
		{
			// Paths are handled in list order, and a path listed twice is passed on twice.
			foreach (var fileRelativePath in GetIllustrationFilesRelativePaths())
				_relationshipWriterService.WriteTargetRelationshipFile(fileRelativePath);
		}

		private IEnumerable<string> GetIllustrationFilesRelativePaths()
		{
			return _notesWriterContext.RelativeNotesPaths;
		}
	}
}
