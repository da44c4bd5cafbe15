/*
 * Shared notes state. The list is created once and cannot be replaced from outside, so it is never
 * null, and the flag starts false.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
	internal class NotesWriterContext
	{
		public List<string> RelativeNotesPaths { get; private set; }
		public bool FoundNotesParagraphUnits { get; set; }

		public NotesWriterContext()
		{
			RelativeNotesPaths = new List<string>();
		}
	}
}
