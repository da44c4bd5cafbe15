/*
 * Writes translated custom document properties back into the package. When custom property
 * extraction is enabled and the content-types context gives a relative path for the custom
 * properties part, it loads that part from the extracted archive. It then overwrites the value of
 * each property that a paragraph unit names, and saves the result under the same relative path in
 * the target folder. Property names come from each unit's context metadata after entity
 * conversion, and values are the text taken from the unit's active paragraph. With no paragraph
 * units, nothing is loaded or written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
	internal class WordCustomPropertiesWriterService : IWriterService
	{
		private readonly DocxWriterContext _docxWriterContext;
		private readonly ContentTypesContext _contentTypesContext;
		private readonly CustomPropertyWriterContext _customPropertyWriterContext;
		private readonly IXmlDocumentService _xmlDocumentService;
		private readonly EntityConversionService _entityConversionService;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

		public WordCustomPropertiesWriterService(DocxWriterContext docxWriterContext,
			ContentTypesContext contentTypesContext,
			CustomPropertyWriterContext customPropertyWriterContext,
			IXmlDocumentService xmlDocumentService,
			EntityConversionService entityConversionService,
			ParagraphUnitTextExtractor paragraphUnitTextExtractor)
		{
			_docxWriterContext = docxWriterContext;
			_contentTypesContext = contentTypesContext;
			_customPropertyWriterContext = customPropertyWriterContext;
			_xmlDocumentService = xmlDocumentService;
			_entityConversionService = entityConversionService;
			_paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
		{
			// Both conditions must hold; FileExists only checks that a relative path is known, not
			// that the file is on disk.
			return _docxWriterContext.CommonSettings.MustExtractCustomProperties() && FileExists();
		}

		public void Execute(SequencedFilesWriterServiceConfiguration configuration)
		{
			WriteCustomPropertiesFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
		}

		private void WriteCustomPropertiesFile(string extractedArchivePath, string targetFolderPath)
		{
			var paragraphUnits = _customPropertyWriterContext.GetParagraphUnits();

			// Returning here writes no custom properties file to the target folder, and this
			// service makes no copy.
			if (paragraphUnits.Any() == false)
			{
				return;
			}

			var customPropertiesFileRelativePath = _contentTypesContext.GetCustomPropertiesFileRelativePath();
			var customPropertiesFilePath = Path.Combine(extractedArchivePath, customPropertiesFileRelativePath);
			var customPropertiesXml = LoadXDocument(customPropertiesFilePath);

			UpdateCustomPropertiesInXml(customPropertiesXml, paragraphUnits);

			// The same relative path is used for reading and writing, so the part keeps its place
			// in the package layout.
			var targetFilePath = Path.Combine(targetFolderPath, customPropertiesFileRelativePath);

			SaveXDocument(customPropertiesXml, targetFilePath);
		}

		private void UpdateCustomPropertiesInXml(XDocument customPropertiesXml, IEnumerable<IParagraphUnit> paragraphUnits)
		{
			// Only property elements in the custom-properties namespace are matched.
			var propertyElementName = XName.Get("property", "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties");
			// This is a deferred query, so it is evaluated again against the document on each pass
			// of the loop.
			var xmlProperties = customPropertiesXml.Descendants(propertyElementName);

			foreach (var paragraphUnit in paragraphUnits)
			{
				var propertyName = GetNameFromMetadata(paragraphUnit);
				var propertyValue = ConvertPropertyValue(paragraphUnit);
				// First throws InvalidOperationException when no property has the converted name,
				// and reading the name attribute throws if an element lacks it; when names repeat,
				// only the first in document order is updated. For example, a unit whose metadata
				// gives "Client" updates the first property element with name="Client".
				var correspondingXmlProperty = xmlProperties
					.Select(p => new {p, name = p.Attribute("name").Value})
					.Where(a => a.name == propertyName)
					.Select(a => a.p)
					.First();

				UpdatePropertyDataTypeValueXmlChild(correspondingXmlProperty, propertyValue);
			}
		}

		private string GetNameFromMetadata(IParagraphUnit paragraphUnit)
		{
			// The name is converted by ForwardEntityConversion before it is compared with the name
			// attribute in the XML.
			var customPropertyName = paragraphUnit.GetDefaultContextMetadata("CustomPropertyName");
			return _entityConversionService.ForwardEntityConversion(customPropertyName);
		}

		private string ConvertPropertyValue(IParagraphUnit paragraphUnit)
		{
			return _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit);
		}

		private static void UpdatePropertyDataTypeValueXmlChild(XElement correspondingXmlProperty, string propertyValue)
		{
			// The first descendant element keeps its own element name, so only its content
			// changes; setting Value replaces all of that element's child nodes with the plain
			// text.
			var dataTypeValueXmlChild = correspondingXmlProperty.Descendants().First();

			dataTypeValueXmlChild.Value = propertyValue;
		}

		private bool FileExists()
		{
			var fileRelativePath = _contentTypesContext.GetCustomPropertiesFileRelativePath();
			return !string.IsNullOrEmpty(fileRelativePath);
		}

		private XDocument LoadXDocument(string filePath)
		{
			return _xmlDocumentService.Load(filePath, false);
		}

		private void SaveXDocument(XDocument xmlDocument, string targetFilePath)
		{
			_xmlDocumentService.Save(xmlDocument, targetFilePath);
		}
	}
}
