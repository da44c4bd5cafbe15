/*
 * Finds where the package's document-property parts live. LoadData reads the package's top-level
 * relationships from the extracted folder. For core, extended and custom properties in turn, it
 * looks for a relationship whose type is in the matching accepted set and stores that
 * relationship's full target path in PptxDocumentPropertiesParserContext. A property kind with no
 * matching relationship leaves its context path unassigned, so the path keeps whatever value it
 * already had.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Archive
{
	internal class ArchivePartPathsIdentifierParser
	{
		private static readonly IReadOnlyCollection<string> CorePropertiesRelationshipTypes = new[]
		{
			"http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties",
			@"http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"
		};

		/// <summary>
		/// The extended and custom sets each accept the transitional schemas.openxmlformats.org
		/// type and the strict purl.oclc.org type, so packages saved in either OOXML conformance
		/// class resolve.
		/// </summary>
		private static readonly IReadOnlyCollection<string> ExtendedPropertiesRelationshipTypes = new[]
		{
			@"http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties",
			"http://purl.oclc.org/ooxml/officeDocument/relationships/extendedProperties"
		};

		private static readonly IReadOnlyCollection<string> CustomPropertiesRelationshipTypes = new[]
		{
			@"http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties",
			"http://purl.oclc.org/ooxml/officeDocument/relationships/customProperties"
		};

		/// <summary>
		/// Output target: the three loaders only write file paths here and never read back.
		/// </summary>
		private readonly PptxDocumentPropertiesParserContext _pptxDocumentPropertiesParserContext;
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

		public ArchivePartPathsIdentifierParser(PptxDocumentPropertiesParserContext pptxDocumentPropertiesParserContext, RelationshipsFileProcessor relationshipsFileProcessor)
		{
			_pptxDocumentPropertiesParserContext = pptxDocumentPropertiesParserContext;
			_relationshipsFileProcessor = relationshipsFileProcessor;
		}

		public void LoadData(string extractedArchivePath)
		{
			var relationships = _relationshipsFileProcessor.ExtractTopLevelRelationships(extractedArchivePath);
			
			LoadCorePropertiesPath(relationships);
			LoadExtendedPropertiesPath(relationships);
			LoadCustomPropertiesPath(relationships);
		}

		/// <summary>
		/// Each loader turns its static set into an array on every call and passes all accepted
		/// types at once. It then copies the relationship's FullTargetPath, not its raw Target,
		/// into the context.
		/// </summary>
		private void LoadCorePropertiesPath(Relationships relationships)
		{
			var relationship = relationships.GetRelationship(CorePropertiesRelationshipTypes.ToArray());
			if (relationship != null)
			{
				_pptxDocumentPropertiesParserContext.CorePropertiesFilePath = relationship.FullTargetPath;
			}
		}

		private void LoadExtendedPropertiesPath(Relationships relationships)
		{
			var relationship = relationships.GetRelationship(ExtendedPropertiesRelationshipTypes.ToArray());
			if (relationship != null)
			{
				_pptxDocumentPropertiesParserContext.ExtendedPropertiesFilePath = relationship.FullTargetPath;
			}
		}

		private void LoadCustomPropertiesPath(Relationships relationships)
		{
			var relationship = relationships.GetRelationship(CustomPropertiesRelationshipTypes.ToArray());
			if (relationship != null)
			{
				_pptxDocumentPropertiesParserContext.CustomPropertiesFilePath = relationship.FullTargetPath;
			}
		}
	}
}
