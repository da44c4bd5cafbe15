/*
 * Adds person entries to a persons XML part of the extracted archive and saves the part back to
 * the same path. The path is the extracted archive root joined with the context's relative path.
 * If no relative path is set or the file does not exist, nothing is loaded or written. Once
 * loaded, the document is saved even when the new-persons map is empty. SaveXmlFile is virtual, so
 * a subclass can replace how the document is persisted.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons;
using System.IO;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Persons
{
	internal class PersonsWriter : IArchivePartWriter
	{
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly IFileService _fileService;
		private readonly PersonsWriterContext _personsWriterContext;
		private readonly IXmlDocumentService _xmlDocumentService;

		/// <summary>
		/// Stays null when Execute returns early; otherwise it holds the loaded document, including
		/// any added persons.
		/// </summary>
		internal XDocument XmlDocument { get; private set; }

		public PersonsWriter(ExcelWriterContext excelWriterContext,
							 IFileService fileService,
							 PersonsWriterContext personsWriterContext,
							 IXmlDocumentService xmlDocumentService)
		{
			_excelWriterContext = excelWriterContext;
			_fileService = fileService;
			_personsWriterContext = personsWriterContext;
			_xmlDocumentService = xmlDocumentService;
		}

		public void Execute()
		{
			string filePath = GetPersonsFilePath();
			if (string.IsNullOrEmpty(filePath) || !_fileService.FileExists(filePath))
			{
				return;
			}

			XmlDocument = _xmlDocumentService.Load(filePath, false);
			if (_personsWriterContext.NewPersons.Count > 0)
			{
				AddNewPersons();
			}

			SaveXmlFile(filePath, XmlDocument);
		}

		private void AddNewPersons()
		{
			XElement parent = XmlDocument.Root;
			
			foreach (var keyValuePair in _personsWriterContext.NewPersons)
			{
				// The map value fills both displayName and userId, and the key becomes id; for
				// example, the pair (5, "Ann") yields id="5" displayName="Ann" userId="Ann"
				// providerId="None".
				var newElement = new XElement(PersonConstants.DefaultNamespace + "person",
					new XAttribute("displayName", keyValuePair.Value),
					new XAttribute("id", keyValuePair.Key),
					new XAttribute("userId", keyValuePair.Value),
					new XAttribute("providerId", "None")
				);

				// If the document has no root element, the new element is dropped without an
				// error.
				parent?.Add(newElement);
			}
		}

		private string GetPersonsFilePath()
		{
			if (string.IsNullOrEmpty(_personsWriterContext.PersonsRelativeFilePath))
			{
				return null;
			}

			WriterInformation writerInformation = _excelWriterContext.WriterInformation;
			return Path.Combine(writerInformation.ExtractedArchivePath, _personsWriterContext.PersonsRelativeFilePath);
		}
		
		protected virtual void SaveXmlFile(string path, XDocument xml)
		{
			_xmlDocumentService.Save(xml, path);
		}
	}
}
