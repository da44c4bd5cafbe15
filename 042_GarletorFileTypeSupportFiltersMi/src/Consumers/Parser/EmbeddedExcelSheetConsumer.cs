/*
 * Hands an embedded spreadsheet package, referenced by relationship id from the element being
 * parsed, to the embedded file parser. Consume reads r:id and resolves it through the
 * relationships of the file currently being parsed. Only targets with spreadsheet package
 * extensions are accepted. A missing id or a rejected relationship ends the call with nothing
 * processed.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.EmbeddedContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class EmbeddedExcelSheetConsumer
    {
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;
        private readonly EmbeddedFilesParserService _embeddedFilesParserService;

        public EmbeddedExcelSheetConsumer(
            RelationshipParserContext relationshipParserContext,
            RelationshipFilesProcessorService relationshipFilesProcessorService,
            EmbeddedFilesParserService embeddedFilesParserService)
        {
            _relationshipParserContext = relationshipParserContext;
            _relationshipFilesProcessorService = relationshipFilesProcessorService;
            _embeddedFilesParserService = embeddedFilesParserService;
        }

        public virtual void Consume(
            Entity entity,
            string currentFilePathRelativeToWordFolder)
        {
            var idAttributeValue = entity.GetAttributeValue("r:id");
            if (string.IsNullOrEmpty(idAttributeValue))
            {
                return;
            }

            var electronicSpreadsheetFileRelativePath = FindEmbeddedExcelFileRelativePath(idAttributeValue);
            if (string.IsNullOrEmpty(electronicSpreadsheetFileRelativePath))
            {
                return;
            }

            // When the current part's path is known, its directory is prefixed to the target. For
            // current path glossary/document.xml and target embeddings/Sheet1.xlsx, the result
            // joins glossary and the target with the platform separator. A path with no directory
            // gives an empty prefix, and the target stays unchanged.
            if (!string.IsNullOrEmpty(currentFilePathRelativeToWordFolder))
            {
                electronicSpreadsheetFileRelativePath = Path.Combine(
                    Path.GetDirectoryName(currentFilePathRelativeToWordFolder),
                    electronicSpreadsheetFileRelativePath);
            }
            // The fixed string passed here names the filter type that the embedded file is
            // processed with.
            _embeddedFilesParserService.ProcessEmbeddedFile(electronicSpreadsheetFileRelativePath, "Embedded Content SpreadsheetML v. 1");
        }

        private string FindEmbeddedExcelFileRelativePath(string relId)
        {
            // The current file's relationships are processed first so that the lookup below runs
            // against them.
            _relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFile();
            var embeddedObjectRelationship = _relationshipParserContext.GetRelationship(relId);
            // An unknown id, External target mode, or an unsupported extension each yield null,
            // which Consume treats as nothing to process.
            if (embeddedObjectRelationship == null ||
                embeddedObjectRelationship.TargetMode == "External" ||
                !HasValidExtension(embeddedObjectRelationship.Target))
            {
                return null;
            }
            return embeddedObjectRelationship.Target;
        }

        private bool HasValidExtension(string target)
        {
            var extension = Path.GetExtension(target);
            // The comparison is ordinal and case-sensitive: .xlsx, .xlsm, .xltx and .xltm pass,
            // while .XLSX or .xls do not.
            return extension == ".xlsx" || extension == ".xlsm" ||
                extension == ".xltx" ||
                extension == ".xltm";
        }
    }
}
