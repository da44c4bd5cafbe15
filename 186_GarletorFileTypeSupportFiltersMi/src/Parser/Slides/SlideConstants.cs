/*
 * Holds the slide relationship types, the slide and content tag names, the show attribute name,
 * and metadata keys for a slide's id and relative path.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal static class SlideConstants
	{
		public const string SlideRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide";
		public const string SlideRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/slide";
		public const string SlideTag = "sld";
		public const string SlideContentTag = "cSld";
		public const string ShowAttribute = "show";
		public const string SlideIdMetaKey = "SlideId";
		public const string SlideRelativePathMetaKey = "SlideRelativePath";
	}
}
