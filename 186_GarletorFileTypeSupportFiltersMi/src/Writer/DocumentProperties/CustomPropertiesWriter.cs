/*
 * Rewrites the custom document properties part of the output archive from its extracted copy,
 * using the custom property paragraph units gathered in the shared
 * DocumentPropertiesWriterContext. Execute reads the part's relative path from that context and
 * resolves it against both archive roots from the PowerPoint writer context. It then passes the
 * source path, target path and units to CustomPropertiesWriterService, which does the actual
 * update.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties
{
    internal class CustomPropertiesWriter : IArchivePartWriter
    {
        private readonly DocumentPropertiesWriterContext _documentPropertiesWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly CustomPropertiesWriterService _customPropertiesWriterService;

        public CustomPropertiesWriter(DocumentPropertiesWriterContext documentPropertiesWriterContext, PowerPointWriterContext powerPointWriterContext, CustomPropertiesWriterService customPropertiesWriterService)
        {
            _documentPropertiesWriterContext = documentPropertiesWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _customPropertiesWriterService = customPropertiesWriterService;
        }

        /// <summary>
        /// Nothing is written unless custom properties were collected and a relative path is known.
        /// An empty or null path would otherwise make both Path.Combine results point at the
        /// archive roots themselves.
        /// </summary>
        public void Execute()
        {
            string customPropertiesRelativeFilePath = _documentPropertiesWriterContext.CustomPropertiesRelativeFilePath;
            if (!_documentPropertiesWriterContext.HasCustomProperties() || string.IsNullOrEmpty(customPropertiesRelativeFilePath)) { return; }

            // The same relative path is joined to both roots, so the part keeps its location in
            // the archive. For example, a relative path docProps/custom.xml reads
            // ExtractedArchivePath/docProps/custom.xml and writes
            // TargetArchiveFolderPath/docProps/custom.xml.
            string extractedCustomPropertiesFileFullName = Path.Combine(_powerPointWriterContext.WriterInformation.ExtractedArchivePath, customPropertiesRelativeFilePath);
            string targetCustomPropertiesFileFullName = Path.Combine(_powerPointWriterContext.WriterInformation.TargetArchiveFolderPath, customPropertiesRelativeFilePath);

            _customPropertiesWriterService.UpdateCustomPropertiesFile(
                extractedCustomPropertiesFileFullName,
                targetCustomPropertiesFileFullName,
                _documentPropertiesWriterContext.CustomPropertiesParagraphUnits);
        }
    }
}
