/*
 * Writes the translated custom document properties back into the target archive. Execute does this
 * only when properties were collected and a relative path for the custom properties part is known.
 * It reads the shared XlsxDocumentPropertiesWriterContext and resolves that one relative path
 * against both the extracted archive and the target folder. It then passes both paths and the
 * collected paragraph units to CustomPropertiesWriterService.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties
{
	internal class CustomPropertiesWriter : IArchivePartWriter
	{
		private readonly XlsxDocumentPropertiesWriterContext _xlsxDocumentPropertiesWriterContext;
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly CustomPropertiesWriterService _customPropertiesWriterService;

		public CustomPropertiesWriter(XlsxDocumentPropertiesWriterContext xlsxDocumentPropertiesWriterContext, ExcelWriterContext excelWriterContext, CustomPropertiesWriterService customPropertiesWriterService)
		{
			_xlsxDocumentPropertiesWriterContext = xlsxDocumentPropertiesWriterContext;
			_excelWriterContext = excelWriterContext;
			_customPropertiesWriterService = customPropertiesWriterService;
		}

		public void Execute()
		{
			string customPropertiesFile = _xlsxDocumentPropertiesWriterContext.CustomPropertiesRelativeFilePath;

			// Both checks are needed: with no units there is nothing to update, and with a null or
			// empty path there is no part to locate, so the target gets no rewritten custom part.
			if (!_xlsxDocumentPropertiesWriterContext.HasCustomProperties() || string.IsNullOrEmpty(customPropertiesFile))
			{
				return;
			}

			// The same relative path is combined with two roots, so the output mirrors the input
			// location; for example "docProps/custom.xml" becomes
			// ExtractedArchivePath/docProps/custom.xml and
			// TargetArchiveFolderPath/docProps/custom.xml.
			string customPropertiesFileExtractedPath = Path.Combine(_excelWriterContext.WriterInformation.ExtractedArchivePath, customPropertiesFile);
			string customPropertiesFileTargetPath = Path.Combine(_excelWriterContext.WriterInformation.TargetArchiveFolderPath, customPropertiesFile);

			_customPropertiesWriterService.UpdateCustomPropertiesFile(customPropertiesFileExtractedPath, customPropertiesFileTargetPath, _xlsxDocumentPropertiesWriterContext.CustomPropertiesParagraphUnits);
		}
	}
}
