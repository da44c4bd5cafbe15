/*
 * Writes the translated core and extended document properties back into the target archive. Both
 * parts go through the same SummaryPropertiesWriterService.WriteSummaryProperties call, each with
 * its own relative path and its own units grouped by property name from the shared context. Each
 * part is skipped on its own when it has no units or no path, so one part can be written while the
 * other is left out.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties
{
	internal class SummaryPropertiesWriter : IArchivePartWriter
	{
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly XlsxDocumentPropertiesWriterContext _xlsxDocumentPropertiesWriterContext;
		private readonly SummaryPropertiesWriterService _summaryPropertiesWriterService;

		public SummaryPropertiesWriter(XlsxDocumentPropertiesWriterContext xlsxDocumentPropertiesWriterContext, ExcelWriterContext excelWriterContext, SummaryPropertiesWriterService summaryPropertiesWriterService)
		{
			_xlsxDocumentPropertiesWriterContext = xlsxDocumentPropertiesWriterContext;
			_excelWriterContext = excelWriterContext;
			_summaryPropertiesWriterService = summaryPropertiesWriterService;
		}

		public void Execute()
		{
			// Core goes first, then extended; the two calls share no state beyond the context, so
			// a skipped core part does not stop the extended part.
			WriteCoreProperties();
			WriteExtendedProperties();
		}

		private void WriteCoreProperties()
		{
			var relativeFilePath = _xlsxDocumentPropertiesWriterContext.CorePropertiesRelativeFilePath;

			// Returns without writing when no core units were collected or the core part's
			// relative path is null or empty.
			if (!_xlsxDocumentPropertiesWriterContext.HasCoreProperties() || string.IsNullOrEmpty(relativeFilePath))
			{
				return;
			}

			// The relative path is resolved against the extracted archive to read from and against
			// the target folder to write to, so the rewritten part keeps its place in the package.
			var extractedArchivePath = Path.Combine(_excelWriterContext.WriterInformation.ExtractedArchivePath, relativeFilePath);
			var targetFilePath = Path.Combine(_excelWriterContext.WriterInformation.TargetArchiveFolderPath, relativeFilePath);

			_summaryPropertiesWriterService.WriteSummaryProperties(extractedArchivePath, targetFilePath, _xlsxDocumentPropertiesWriterContext.ParagraphUnitsGroupedByCorePropertyName);
		}

		private void WriteExtendedProperties()
		{
			var relativeFilePath = _xlsxDocumentPropertiesWriterContext.ExtendedPropertiesRelativeFilePath;

			if (!_xlsxDocumentPropertiesWriterContext.HasExtendedProperties() || string.IsNullOrEmpty(relativeFilePath))
			{
				return;
			}

			var extractedArchivePath = Path.Combine(_excelWriterContext.WriterInformation.ExtractedArchivePath, relativeFilePath);
			var targetFilePath = Path.Combine(_excelWriterContext.WriterInformation.TargetArchiveFolderPath, relativeFilePath);

			// Same steps as the core part, but with the extended path and the units grouped by
			// extended property name.
			_summaryPropertiesWriterService.WriteSummaryProperties(extractedArchivePath, targetFilePath, _xlsxDocumentPropertiesWriterContext.ParagraphUnitsGroupedByExtendedPropertyName);
		}
	}
}
