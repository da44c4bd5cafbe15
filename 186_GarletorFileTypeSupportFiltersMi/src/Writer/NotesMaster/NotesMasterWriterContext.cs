/*
 * Notes master state shared by its routes and writers. A null path makes both writers do nothing,
 * and the flag starts false.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterWriterContext
	{
		public string RelativeNotesMasterPath { get; set; }
		public bool FoundNotesMasterParagraphUnits { get; set; }
	}
}
