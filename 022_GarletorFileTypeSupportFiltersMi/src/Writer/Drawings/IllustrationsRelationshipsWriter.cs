/*
 * Rewrites the relationships part of each illustration file that a subclass lists. For each file
 * it derives the relationships path in the extracted archive and skips the file if none exists. It
 * then rewrites each Relationship's Target and saves the result at the matching relationships path
 * under the target folder. A Target becomes the hyperlink URI when the shared hyperlinks context
 * has one for the file name and relationship id. Otherwise, a Target of the form "#reference" is
 * passed to SheetNameFormulaUpdater so sheet-name references can be updated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal abstract class IllustrationsRelationshipsWriter : IArchivePartWriter
	{
		private const string SheetReferenceFormulaPrefix = "#";

		private readonly IllustrationHyperlinksContext _illustrationHyperlinksContext;
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly IFileService _fileService;
		private readonly IXmlDocumentService _xmlDocumentService;
		private readonly SheetNameFormulaUpdater _sheetNameFormulaUpdater;

		protected IllustrationsRelationshipsWriter(
			IllustrationHyperlinksContext illustrationHyperlinksContext,
			ExcelWriterContext excelWriterContext,
			IFileService fileService,
			IXmlDocumentService xmlDocumentService,
			SheetNameFormulaUpdater sheetNameFormulaUpdater)
		{
			_illustrationHyperlinksContext = illustrationHyperlinksContext;
			_excelWriterContext = excelWriterContext;
			_fileService = fileService;
			_xmlDocumentService = xmlDocumentService;
			_sheetNameFormulaUpdater = sheetNameFormulaUpdater;
		}

		public void Execute()
		{
			foreach (var illustrationFileRelativePath in GetIllustrationFilesRelativePaths())
			{
				WriteTargetRelationshipFile(illustrationFileRelativePath);
			}
		}

		protected abstract IEnumerable<string> GetIllustrationFilesRelativePaths();

		private void WriteTargetRelationshipFile(string illustrationFileRelativePath)
		{
			var writerInformation = _excelWriterContext.WriterInformation;
			var extractedIllustrationFilePath = Path.Combine(
				writerInformation.ExtractedArchivePath, illustrationFileRelativePath);
			// The relationships path is derived from the illustration's path rather than listed,
			// so an illustration without relationships is simply skipped by the check below.
			var extractedRelationshipsFilePath = RelationshipsUtils.DetermineRelationshipFilePath(extractedIllustrationFilePath);

			if (!_fileService.FileExists(extractedRelationshipsFilePath))
			{
				return;
			}

			var xmlDocument = _xmlDocumentService.Load(extractedRelationshipsFilePath, false);
			// Hyperlinks are keyed by bare file name plus relationship id, so only the file name,
			// not the folder, is passed on.
			var illustrationFileName = Path.GetFileName(illustrationFileRelativePath);
			UpdateIllustrationRelationships(xmlDocument, illustrationFileName);

			var targetIllustrationFilePath = Path.Combine(writerInformation.TargetArchiveFolderPath, illustrationFileRelativePath);
			// The target path is built from the same relative path as the source, so the saved
			// relationships part sits beside the written illustration.
			WriteUpdatedRelationshipsXml(targetIllustrationFilePath, xmlDocument);
		}

		private void UpdateIllustrationRelationships(XDocument xmlDocument, string illustrationFileName)
		{
			var originalRoot = xmlDocument.Root;
			// Only elements named Relationship in the package relationships namespace are matched;
			// same-named elements in other namespaces are left unchanged.
			var relationships = originalRoot.Descendants(NodeName("Relationship"));

			foreach (var relationship in relationships)
			{
				var relationshipId = relationship.Attribute(AttributeName("Id")).Value;
				var hyperlink = _illustrationHyperlinksContext.GetHyperlink(illustrationFileName, relationshipId);
				
				// A hyperlink with a null Uri counts as no hyperlink, so that relationship falls
				// through to the sheet-reference check instead.
				if (hyperlink != null && hyperlink.Uri != null)
				{
					UpdateRelationshipFromHyperlink(hyperlink, relationship);
				}
				else
				{
					TryUpdateReferenceFormulaCandidate(relationship);
				}
			}
		}

		private static void UpdateRelationshipFromHyperlink(IllustrationHyperlink hyperlink, XElement relationshipNode)
		{
			relationshipNode.SetAttributeValue(AttributeName("Target"), hyperlink.Uri);
		}

		private void TryUpdateReferenceFormulaCandidate(XElement relationshipNode)
		{
			var relationshipTargetValue = relationshipNode.Attribute(AttributeName("Target")).Value;

			// Only targets starting with "#" and holding at least one more character go on; "#"
			// alone or an external address is left untouched.
			if (!relationshipTargetValue.StartsWith(SheetReferenceFormulaPrefix, StringComparison.Ordinal) || relationshipTargetValue.Length < SheetReferenceFormulaPrefix.Length + 1)
			{
				return;
			}

			// With the one-character prefix this takes everything after it: "#Sheet1!A1" has
			// length 10, and Substring(1, 9) gives "Sheet1!A1".
			var sheetReferenceFormula = relationshipTargetValue.Substring(SheetReferenceFormulaPrefix.Length, relationshipTargetValue.Length - 1);
			string updatedSheetReferenceFormula;
			var wasFormulaUpdated = _sheetNameFormulaUpdater.TryUpdateReferenceWithSheetNameFormula(sheetReferenceFormula, out updatedSheetReferenceFormula);

			if (wasFormulaUpdated)
			{
				// The prefix is added back so the Target keeps its "#reference" form; when the
				// updater reports no change, the original value stays.
				relationshipNode.SetAttributeValue(AttributeName("Target"), $"{SheetReferenceFormulaPrefix}{updatedSheetReferenceFormula}");
			}
		}

		private void WriteUpdatedRelationshipsXml(string targetIllustrationFilePath, XDocument xmlDocument)
		{
			var targetRelationshipFilePath = RelationshipsUtils.DetermineRelationshipFilePath(targetIllustrationFilePath);

			_xmlDocumentService.Save(xmlDocument, targetRelationshipFilePath);
		}

		private static XName NodeName(string localName)
		{
			// Relationship elements live in the Open Packaging Conventions relationships
			// namespace, so names must be qualified with it.
			return XName.Get(localName, "http://schemas.openxmlformats.org/package/2006/relationships");
		}

		private static XName AttributeName(string name)
		{
			// Relationship attributes such as Id and Target are unqualified, so they are looked up
			// with no namespace.
			return XName.Get(name);
		}
	}
}
