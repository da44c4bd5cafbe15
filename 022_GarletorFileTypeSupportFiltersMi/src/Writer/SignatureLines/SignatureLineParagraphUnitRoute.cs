/*
 * Accepts every paragraph unit and rebuilds signature lines from those whose metadata carries a
 * signature-line field. Consecutive units with the same signature-line id fill one entry in the
 * shared writer context. A unit with a different id starts a new entry. Each unit records its
 * worksheet path, and the field value selects which property receives the unit's extracted text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SignatureLines
{
    internal class SignatureLineParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly SignatureLineWriterContext _signatureLineWriterContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public SignatureLineParagraphUnitRoute(SignatureLineWriterContext signatureLineWriterContext,
            ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _signatureLineWriterContext = signatureLineWriterContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            // Filtering happens in Handle, because units without the metadata simply return there.
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            var signatureLineField = paragraphUnit.GetDefaultContextMetadata(SignatureLineConstants.SignatureLineMetaDataKey);

            if (string.IsNullOrEmpty(signatureLineField))
            {
                return;
            }

            // Only the most recent line is compared. Ids A, B, then A again produce three entries,
            // two of them with id A.
            if (_signatureLineWriterContext.CurrentSignatureLine == null || _signatureLineWriterContext.CurrentSignatureLine.Id != paragraphUnit.GetDefaultContextMetadata(SignatureLineConstants.SigLineIdMetaDataKey))
            {
                _signatureLineWriterContext.InitializeSignatureLine(paragraphUnit.GetDefaultContextMetadata(SignatureLineConstants.SigLineIdMetaDataKey));
            }

            // Runs for every signature-line unit, so the last unit's path wins for that line.
            _signatureLineWriterContext.AddWorksheetRelativePathToSignature(paragraphUnit.GetDefaultContextMetadata(SignatureLineConstants.WorksheetRelativePathMetaDataKey));

            // The "alt" value is handled before the id assignment below and returns early, so it
            // sets only the alternative text and shape id.
            if (signatureLineField == "alt")
            {
                _signatureLineWriterContext.AddAlternativeTextToSignature(_paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit));
                _signatureLineWriterContext.AddShapeIdToSignature(
                    paragraphUnit.GetDefaultContextMetadata(SignatureLineConstants.ShapeIdMetaDataKey));
                return;
            }

            // Assigns the same id metadata that the check above already matched or initialized.
            _signatureLineWriterContext.AddIdToSignatureLine(paragraphUnit.GetDefaultContextMetadata(SignatureLineConstants.SigLineIdMetaDataKey));

            // The switch compares strings case-sensitively. A value matching no case leaves only
            // the id and path set.
            switch (signatureLineField)
            {
                case "suggestedsigner":
                    _signatureLineWriterContext.AddNameToSignatureLine(_paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit));
                    return;
                case "suggestedsigner2":
                    _signatureLineWriterContext.AddTitleToSignatureLine(_paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit));
                    return;
                case "suggestedsigneremail":
                    _signatureLineWriterContext.AddEmailToSignature(_paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit));
                    break;
            }
        }
    }
}
