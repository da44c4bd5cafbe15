/*
 * Collects the element names, relationship-type URIs and metadata key names that the notes-parsing
 * code matches against or writes under.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes
{
  internal static class NotesConstants
  {
    public const string NotesMasterTag = "notesMaster";
    public const string NotesStyleTag = "notesStyle";

    public const string NotesTag = "notes";
    private const string NotesRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/notesSlide";
    private const string NotesRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/notesSlide";
    /// <summary>
    /// Both the transitional and the strict notesSlide relationship types are listed, so a lookup
    /// against this collection accepts a notes relationship written in either form. The two private
    /// constants can be reached only through this collection.
    /// </summary>
    public static readonly IReadOnlyCollection<string> NotesRelationshipTypes = new[] { NotesRelationshipType, NotesRelationshipTypeStrict };

    public const string NotesMasterRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/notesMaster";
    /// <summary>
    /// Unlike the notes-slide pair, the notes-master types are exposed as two separate public
    /// constants, not as a collection.
    /// </summary>
    public const string NotesMasterRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/notesMaster";

    public const string NotesMasterRelativePathMetaKey = "NotesMasterRelativePath";
    public const string NotesRelativePathMetaKey = "NotesRelativePath";
    public const string SlideIdMetaKey = "SlideId";
  }
}
