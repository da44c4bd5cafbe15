/*
 * Writes translated extended document properties. It runs when summary property extraction is
 * enabled and the content-types context gives a relative path for the extended properties part. It
 * takes the paragraph units from the extended property writer context and groups them by the
 * property name in their metadata. It then hands the source path, the target path and the groups
 * to the summary properties writer service, which edits and saves the XML.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class WordExtendedPropertiesWriterService : IWriterService
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly ContentTypesContext _contentTypesContext;
        private readonly ExtendedPropertyWriterContext _extendedPropertyWriterContext;
        private readonly SummaryPropertiesWriterService _summaryPropertiesWriterService;

        public WordExtendedPropertiesWriterService(
            DocxWriterContext docxWriterContext,
            ContentTypesContext contentTypesContext,
            ExtendedPropertyWriterContext extendedPropertyWriterContext,
            SummaryPropertiesWriterService summaryPropertiesWriterService)
        {
            _docxWriterContext = docxWriterContext;
            _contentTypesContext = contentTypesContext;
            _extendedPropertyWriterContext = extendedPropertyWriterContext;
            _summaryPropertiesWriterService = summaryPropertiesWriterService;
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // This is gated by the summary-properties setting; FileExists only checks for a
            // non-empty relative path, not for a file on disk.
            return _docxWriterContext.CommonSettings.MustExtractSummaryProperties() && FileExists();
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            var extendedPropertiesRelativeFilePath = _contentTypesContext.GetExtendedPropertiesFileRelativePath();
            var extendedPropertiesFilePath = Path.Combine(configuration.ExtractedArchivePath, extendedPropertiesRelativeFilePath);
            // Source and target share the relative path, so the part is read from the extracted
            // archive and written to the same place under the target folder.
            var targetFilePath = Path.Combine(configuration.TargetFolderPath, extendedPropertiesRelativeFilePath);
            var extendedPropertyParagraphUnits = _extendedPropertyWriterContext.GetParagraphUnits();
            // GroupBy keeps names in first-seen order and puts all units that share a name in one
            // group; for example, two units both named "Company" form one group of two.
            var groupedParagraphUnits = extendedPropertyParagraphUnits.GroupBy(GetPropertyName);

            // This call is made even when there are no paragraph units, in which case an empty
            // grouping is passed on.
            _summaryPropertiesWriterService.WriteSummaryProperties(extendedPropertiesFilePath, targetFilePath, groupedParagraphUnits);
        }

        private bool FileExists()
        {
            var fileRelativePath = _contentTypesContext.GetExtendedPropertiesFileRelativePath();
            return !string.IsNullOrEmpty(fileRelativePath);
        }

        private static string GetPropertyName(IParagraphUnit paragraphUnit)
        {
            // The name is used as stored in the metadata, with no entity conversion applied.
            return paragraphUnit.GetDefaultContextMetadata("ExtendedPropertyName");
        }
    }
}
