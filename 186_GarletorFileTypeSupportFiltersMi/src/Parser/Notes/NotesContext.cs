/*
 * Holds the note being parsed at the moment. Each PrepareNote call replaces CurrentNote with a
 * fresh Note, and the registrar shares one instance, so all resolvers see the latest note.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
  internal class NotesContext
  {
    public Note CurrentNote { get; private set; }

    public void PrepareNote(string slideId, bool isRightToLeftContent, Relationship relationship)
    {
      CurrentNote = new Note(slideId, isRightToLeftContent, relationship);
    }
  } 
}
