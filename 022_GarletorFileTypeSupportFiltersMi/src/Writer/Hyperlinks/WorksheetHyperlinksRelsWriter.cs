/*
 * Writes the hyperlink targets recorded for a worksheet into that worksheet's relationships part.
 * WriteRelationships reads the target rels file if it already exists, and otherwise the source
 * rels file. It sets the Target attribute of each Relationship whose Id belongs to one of the
 * sheet's hyperlinks, then saves the result to the target path. Sheets without hyperlinks, and
 * sheets with no rels file on either side, are left untouched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Hyperlinks
{
	internal class WorksheetHyperlinksRelsWriter : IWorksheetRelsPartWriter
	{
		private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

		private readonly HyperlinksContext _hyperlinksContext;
		private readonly IFileService _fileService;
		private readonly IXmlDocumentService _xmlDocumentService;

		public WorksheetHyperlinksRelsWriter(
			HyperlinksContext hyperlinksContext,
			IFileService fileService,
			IXmlDocumentService xmlDocumentService)
		{
			_hyperlinksContext = hyperlinksContext;
			_fileService = fileService;
			_xmlDocumentService = xmlDocumentService;
		}

		public void WriteRelationships(string relativeWorksheetPath, WorksheetRelsPathInfo worksheetRelsPathInfo)
		{
			if (!_hyperlinksContext.HasHyperlinksInSheet(relativeWorksheetPath))
			{
				return;
			}

			var sourceRelsFilePath = worksheetRelsPathInfo.SourcePath;
			var targetRelsFilePath = worksheetRelsPathInfo.TargetPath;
			string processedRelsFilePath;
			// Reading an existing target file first keeps changes already saved there. Otherwise
			// the source file is read, updated and written to the target path.
			if (_fileService.FileExists(targetRelsFilePath))
			{
				processedRelsFilePath = targetRelsFilePath;
			}
			else if (_fileService.FileExists(sourceRelsFilePath))
			{
				processedRelsFilePath = sourceRelsFilePath;
			}
			else
			{
				return;
			}

			var xmlDocument = LoadRelsXml(processedRelsFilePath);
			UpdateRelsXml(relativeWorksheetPath, xmlDocument);
			WriteRelsXml(targetRelsFilePath, xmlDocument);
		}

		private void WriteRelsXml(string targetRelsFilePath, XDocument xmlDocument)
		{
			_xmlDocumentService.Save(xmlDocument, targetRelsFilePath);
		}

		private XDocument LoadRelsXml(string processedRelsFilePath)
		{
			return _xmlDocumentService.Load(processedRelsFilePath, false);
		}

		private void UpdateRelsXml(
			string relativeWorksheetPath,
			XDocument xmlDocument)
		{
			var xRoot = xmlDocument.Root;
			// Descendants is lazy, so the query runs again for each hyperlink. Only Relationship
			// elements in the package relationships namespace are found.
			var relationships = xRoot.Descendants(NodeName("Relationship"));
			var sheetHyperlinks = _hyperlinksContext.GetHyperlinksInSheet(relativeWorksheetPath);
			foreach (var hyperlink in sheetHyperlinks)
			{
				UpdateRelationship(hyperlink, relationships);
			}
		}

		private static void UpdateRelationship(Hyperlink hyperlink, IEnumerable<XElement> relationships)
		{
			var hyperlinkUri = hyperlink.Uri;
			// A hyperlink without a Uri leaves its relationship unchanged.
			if (hyperlinkUri == null)
			{
				return;
			}

			var currentTarget = hyperlinkUri.Uri;
			var relationshipId = hyperlink.Relationship.Id;
			// The first Relationship whose Id equals the hyperlink's relationship Id gets the new
			// Target. If none matches, nothing changes.
			var relationship = relationships.FirstOrDefault(r => r.Attribute(AttributeName("Id")).Value == relationshipId);
			relationship?.SetAttributeValue(AttributeName("Target"), currentTarget);
		}

		private static XName NodeName(string localName)
		{
			return XName.Get(localName, RelationshipsNamespace);
		}

		private static XName AttributeName(string name)
		{
			// Id and Target are looked up as attributes with no namespace.
			return XName.Get(name);
		}
	}
}
