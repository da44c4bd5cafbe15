/*
 * Writes the translated core and extended document-property parts into the target archive. Each
 * part is read from the extracted archive at its relative path and written to the same relative
 * path under the target folder. The paragraph units, grouped by property name, are handed to
 * SummaryPropertiesWriterService. Execute handles only these two parts, and each is skipped
 * independently.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties
{
    internal class SummaryPropertiesWriter : IArchivePartWriter
    {
        private readonly DocumentPropertiesWriterContext _documentPropertiesWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly SummaryPropertiesWriterService _summaryPropertiesWriterService;

        public SummaryPropertiesWriter(
            DocumentPropertiesWriterContext documentPropertiesWriterContext,
            PowerPointWriterContext powerPointWriterContext,
            SummaryPropertiesWriterService summaryPropertiesWriterService)
        {
            _documentPropertiesWriterContext = documentPropertiesWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _summaryPropertiesWriterService = summaryPropertiesWriterService;
        }

        public void Execute()
        {
            // The two parts use separate files and separate checks, so this order only determines
            // which file is written first.
            WriteCoreProperties();
            WriteExtendedProperties();
        }

        private void WriteCoreProperties()
        {
            var corePropertiesRelativeFilePath = _documentPropertiesWriterContext.CorePropertiesRelativeFilePath;
            // A part is skipped if it has no collected units or if its path was never set. An
            // empty path is skipped as well, which stops Path.Combine from pointing at the archive
            // folder itself.
            if (!_documentPropertiesWriterContext.HasCoreProperties() ||
                string.IsNullOrEmpty(corePropertiesRelativeFilePath))
            {
                return;
            }

            // For example, the relative path "docProps/core.xml" is combined once with the
            // extracted archive root to find the source, and once with the target folder root to
            // find the output.
            var extractedCorePropertiesFilePath = Path.Combine(_powerPointWriterContext.WriterInformation.ExtractedArchivePath, corePropertiesRelativeFilePath);
            var targetCorePropertiesFilePath = Path.Combine(_powerPointWriterContext.WriterInformation.TargetArchiveFolderPath, corePropertiesRelativeFilePath);
            _summaryPropertiesWriterService.WriteSummaryProperties(extractedCorePropertiesFilePath, targetCorePropertiesFilePath,
                _documentPropertiesWriterContext.ParagraphUnitsGroupedByCorePropertyName);
        }

        private void WriteExtendedProperties()
        {
            var extendedPropertiesRelativeFilePath = _documentPropertiesWriterContext.ExtendedPropertiesRelativeFilePath;
            // This uses the same rule as the core part: no units or no path means no file is
            // written for this part.
            if (!_documentPropertiesWriterContext.HasExtendedProperties() ||
                string.IsNullOrEmpty(extendedPropertiesRelativeFilePath))
            {
                return;
            }

            var extractedExtendedPropertiesFilePath = Path.Combine(_powerPointWriterContext.WriterInformation.ExtractedArchivePath, extendedPropertiesRelativeFilePath);
            var targetExtendedPropertiesFilePath = Path.Combine(_powerPointWriterContext.WriterInformation.TargetArchiveFolderPath, extendedPropertiesRelativeFilePath);
            // The grouping is produced fresh when this property is read, so it reflects every
            // extended unit added up to this point.
            _summaryPropertiesWriterService.WriteSummaryProperties(extractedExtendedPropertiesFilePath, targetExtendedPropertiesFilePath,
                _documentPropertiesWriterContext.ParagraphUnitsGroupedByExtendedPropertyName);
        }
    }
}
