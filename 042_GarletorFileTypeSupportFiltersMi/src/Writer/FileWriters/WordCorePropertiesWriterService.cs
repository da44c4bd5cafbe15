/*
 * Writes the document's core (summary) properties into the target package. The content types
 * context gives the relative path of the core properties part, which is joined to both the
 * extracted archive and the target folder. The translated units from the core property context are
 * grouped by property name. The source path, target path and groups are then passed to the summary
 * properties writer.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using static Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions.ParagraphUnitDefaultContextExtensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class WordCorePropertiesWriterService : IWriterService
    {        
        private readonly DocxWriterContext _docxWriterContext;
        private readonly CorePropertyWriterContext _corePropertyWriterContext;
        private readonly ContentTypesContext _contentTypesContext;
        private readonly SummaryPropertiesWriterService _summaryPropertiesWriterService;

        public WordCorePropertiesWriterService(DocxWriterContext docxWriterContext,
            CorePropertyWriterContext corePropertyWriterContext,
            ContentTypesContext contentTypesContext,
            SummaryPropertiesWriterService summaryPropertiesWriterService)
        {            
            _docxWriterContext = docxWriterContext;
            _corePropertyWriterContext = corePropertyWriterContext;
            _contentTypesContext = contentTypesContext;
            _summaryPropertiesWriterService = summaryPropertiesWriterService;
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            var filePath = _contentTypesContext.GetCorePropertiesFileRelativePath();
            
            var sourcePath = Path.Combine(configuration.ExtractedArchivePath, filePath);
            var targetPath = Path.Combine(configuration.TargetFolderPath, filePath);

            // Units are grouped by the CorePropertyType value in their default context metadata.
            // For example, one unit tagged title and two tagged subject give two groups, so a
            // property split over several units stays together.
            var paragraphUnits = _corePropertyWriterContext.GetParagraphUnits().GroupBy(GetPropertyName);

            _summaryPropertiesWriterService.WriteSummaryProperties(sourcePath, targetPath, paragraphUnits);
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // Runs only when the settings ask for summary properties and the content types name a
            // core properties part.
            return _docxWriterContext.CommonSettings.MustExtractSummaryProperties() 
                && FileExists();
        }

        /// <summary>
        /// Despite its name, this checks only that the content types list a non-empty path for the
        /// part, not that the file exists on disk.
        /// </summary>
        private bool FileExists()
        {
            var filePath = _contentTypesContext.GetCorePropertiesFileRelativePath();
            return !string.IsNullOrEmpty(filePath);
        }        

        private static string GetPropertyName(Framework.BilingualApi.IParagraphUnit paragraphUnit)
        {
            // The property name comes from the default context metadata, so units that lack it are
            // grouped under the same missing value.
            return paragraphUnit.GetDefaultContextMetadata("CorePropertyType");
        }
    }
}
