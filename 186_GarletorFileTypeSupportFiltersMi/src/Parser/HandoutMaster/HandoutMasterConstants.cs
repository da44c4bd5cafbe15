/*
 * Holds the transitional and strict relationship types, the tag name and the metadata key for the
 * handout master's relative path, used to find and label that part.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal static class HandoutMasterConstants
	{
		public const string HandoutMasterRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/handoutMaster";
		public const string HandoutMasterRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/handoutMaster";
		public const string HandoutMasterTag = "handoutMaster";
		public const string HandoutMasterRelativePathMetaKey = "HandoutMasterRelativePath";
	}
}
