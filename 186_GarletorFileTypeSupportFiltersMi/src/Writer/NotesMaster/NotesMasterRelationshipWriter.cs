/*
 * Writes the relationship file for the notes master part through the illustration relationship
 * service, but only when a notes master path is known.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterRelationshipWriter : IArchivePartWriter
	{
		private readonly NotesMasterWriterContext _notesMasterWriterContext;
		private readonly IllustrationRelationshipWriterService _relationshipWriterService;

		public NotesMasterRelationshipWriter(NotesMasterWriterContext notesMasterWriterContext, IllustrationRelationshipWriterService relationshipWriterService)
		{
			_notesMasterWriterContext = notesMasterWriterContext;
			_relationshipWriterService = relationshipWriterService;
		}

		public void Execute()
		{
			foreach (var fileRelativePath in GetIllustrationFilesRelativePaths())
				_relationshipWriterService.WriteTargetRelationshipFile(fileRelativePath);
		}

		/// <summary>
		/// Builds a list of at most one path. When RelativeNotesMasterPath is null the list is
		/// empty and Execute writes no relationship file; otherwise the list holds that single
		/// path.
		/// </summary>
		private IEnumerable<string> GetIllustrationFilesRelativePaths()
		{
			var relativeNotesMasterPaths = new List<string>();

			if (_notesMasterWriterContext.RelativeNotesMasterPath != null)
				relativeNotesMasterPaths.Add(_notesMasterWriterContext.RelativeNotesMasterPath);

			return relativeNotesMasterPaths;
		}
	}
}
