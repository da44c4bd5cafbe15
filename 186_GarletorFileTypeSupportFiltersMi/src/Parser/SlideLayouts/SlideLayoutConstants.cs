/*
 * Holds the transitional and strict slide layout relationship types, the layout tag, and metadata
 * keys for a layout's relative path and its index within its master.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
	internal static class SlideLayoutConstants
	{
		public const string SlideLayoutRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout";
		public const string SlideLayoutRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/slideLayout";
		public const string SlideLayoutTag = "sldLayout";
		public const string SlideLayoutRelativePathMetaKey = "SlideLayoutRelativePath";
		public const string SlideLayoutIndexInMasterMetaKey = "SlideLayoutIndexInMaster";
	}
}
