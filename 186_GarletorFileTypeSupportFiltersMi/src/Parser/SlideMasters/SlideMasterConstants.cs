/*
 * Holds the relationship types, element names and metadata keys for slide master parts, covering
 * the colour map, the layout id list and the title, body and other text styles.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal static class SlideMasterConstants
	{
		public const string SlideMasterRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideMaster";
		public const string SlideMasterRelationshipTypeStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/slideMaster";
		public const string SlideMasterTag = "sldMaster";
		public const string ColorSchemeMapTag = "clrMap";
		public const string SlideLayoutsListTag = "sldLayoutIdLst";
		public const string SlideLayoutIdTag = "sldLayoutId";

		public const string TextStylesTag = "txStyles";
		public const string MasterTitleTextStyleTag = "titleStyle";
		public const string MasterBodyTextStyleTag = "bodyStyle";
		public const string MasterOtherTextStyleTag = "otherStyle";

		/// <summary>
		/// Metadata keys recording where a master's part lives and its position among the masters.
		/// </summary>
		public const string SlideMasterRelativePathMetaKey = "SlideMasterRelativePath";
		public const string SlideMasterIndexMetaKey = "SlideMasterIndex";
	}
}
