/*
 * Reads the package's [Content_Types].xml and registers the part names of the Override entries
 * whose content type marks a custom XML item-properties part.
 * LazyLoadCustomXmlItemPropsRelativeFilePaths first asks CustomXmlContext whether paths are
 * already registered, so the file is parsed at most once per context and later calls return at
 * once. The registered part names are relative paths, which the data-bound writer later appends to
 * the extracted archive path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
	internal class CustomXmlContentTypesReaderService
	{
		private const string ContentTypesNamespace = "http://schemas.openxmlformats.org/package/2006/content-types";
		private const string CustomXmlPartContentType = "application/vnd.openxmlformats-officedocument.customXmlProperties+xml";
		private readonly SharedContext _sharedContext;
		private readonly IXmlDocumentService _xmlDocumentService;
		private readonly CustomXmlContext _customXmlContext;

		public CustomXmlContentTypesReaderService(SharedContext sharedContext, IXmlDocumentService xmlDocumentService, CustomXmlContext customXmlContext)
		{
			_sharedContext = sharedContext;
			_xmlDocumentService = xmlDocumentService;
			_customXmlContext = customXmlContext;
		}

		public virtual void LazyLoadCustomXmlItemPropsRelativeFilePaths()
		{
			if (_customXmlContext.AreCustomXmlItemPropsRelativeFilePathsRegistered()) { return; }

			var extractedXmlPackagePath = _sharedContext.ExtractedArchivePath;
			var contentTypesXmlPath = Path.Combine(extractedXmlPackagePath, "[Content_Types].xml");
			var contentTypesXml = LoadXDocument(contentTypesXmlPath);
			var customXmlItemPropsRelativeFilePaths = ExtractRelativeCustomXmlItemPropsFilePaths(contentTypesXml);
			_customXmlContext.RegisterCustomXmlItemPropsRelativeFilePaths(customXmlItemPropsRelativeFilePaths);
		}

		private static IEnumerable<string> ExtractRelativeCustomXmlItemPropsFilePaths(XDocument contentTypesXml)
		{
			// An Override element is skipped if it lacks either ContentType or PartName. PartName
			// values are returned as written, so a part such as "/customXml/itemProps1.xml" keeps
			// its leading slash.
			return contentTypesXml.Descendants(XName.Get("Override", ContentTypesNamespace))
								  .Select(node => new { node, contentTypeAttribute = node.Attribute("ContentType") })
								  .Select(a => new { nodeWithContentType = a, partNameAttribute = a.node.Attribute("PartName") })
								  .Where(a => a.nodeWithContentType.contentTypeAttribute != null
											  && a.partNameAttribute != null
											  && a.nodeWithContentType.contentTypeAttribute.Value == CustomXmlPartContentType)
								  .Select(a => a.partNameAttribute.Value.ToString());
		}

		private XDocument LoadXDocument(string filePath)
		{
			// Whitespace is dropped because only attribute values are read from this document.
			return _xmlDocumentService.Load(filePath, preserveWhitespace : false);
		}
	}
}
