/*
 * Looks at every paragraph unit found during writing and records a translated sheet name for each
 * unit whose default context metadata carries the sheet-name key. For such a unit, it extracts the
 * source text and the active paragraph's text. The active text is then validated, which throws on
 * a bad name, and passed through the fixer. The fixed name is stored in the sheet-names writer
 * context together with the metadata value and the source text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames
{
    internal class WorksheetNameParagraphUnitRoute: IRoute<ParagraphUnitFound>
    {
        private readonly SheetNamesWriterContext _sheetNamesWriterContext;
        private readonly SheetNameValidator _sheetNameValidator;
        private readonly SheetNameFixer _sheetNameFixer;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public WorksheetNameParagraphUnitRoute(SheetNamesWriterContext sheetNamesWriterContext,
            SheetNameValidator sheetNameValidator, SheetNameFixer sheetNameFixer,
            ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _sheetNamesWriterContext = sheetNamesWriterContext;
            _sheetNameValidator = sheetNameValidator;
            _sheetNameFixer = sheetNameFixer;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            // Every unit is accepted here. Units that are not sheet names are filtered out in
            // Handle by their metadata.
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;

            var sheetNameParagraphUnitType =
                paragraphUnit.GetDefaultContextMetadata(WorksheetConstants.SheetNameParagraphUnitSheetIdMetaKey);
            // A null or empty metadata value means the unit is not a sheet name, so it is skipped
            // without validation or storage.
            if (string.IsNullOrEmpty(sheetNameParagraphUnitType))
            {
                return;
            }

            var paragraphSourceText = _paragraphUnitTextExtractor.ExtractTextFromParagraph(paragraphUnit.Source);
            var paragraphTargetText = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit);

            // Validation runs before the fixer. A failing name throws here, so nothing is fixed or
            // stored for it.
            _sheetNameValidator.ValidateTranslatedSheetName(paragraphTargetText);
            var newSheetName = _sheetNameFixer.FixSheetNameIfNecessary(paragraphTargetText);

            // The source text is stored next to the new name so the original sheet name can be
            // matched to its translation.
            _sheetNamesWriterContext.StoreTranslatedSheetName(sheetNameParagraphUnitType,
                paragraphSourceText, newSheetName);
        }
    }
}
