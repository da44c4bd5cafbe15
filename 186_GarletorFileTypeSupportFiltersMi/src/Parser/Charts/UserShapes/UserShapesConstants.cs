/*
 * Holds the userShapes tag, the metadata key for a chart's user shapes file path, and the
 * transitional and strict relationship types that link a chart to that file.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal static class UserShapesConstants
	{
		public const string UserShapesTag = "userShapes";
		public const string UserShapesFileRelativePathMetaKey = "UserShapesFileRelativePath";
		public const string UserShapesRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartUserShapes";
		public const string UserShapesRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/chartUserShapes";
	}
}
