using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// A sub-paragraph with a text of an illustration (its alternative title or description, its
    /// hyperlink's tooltip), marked as an illustration paragraph with the property it comes from.
    /// </summary>
    internal class IllustrationParagraphCreator
    {
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly SubParagraphUnitService _subParagraphUnitService;

        public IllustrationParagraphCreator(DocxTextConversionService docxTextConversionService, SymbolConversionService symbolConversionService,
            SubParagraphUnitService subParagraphUnitService)
        {
            _docxTextConversionService = docxTextConversionService;
            _symbolConversionService = symbolConversionService;
            _subParagraphUnitService = subParagraphUnitService;
        }

        /// <summary>
        /// Null for a text that is empty or only whitespace.
        /// </summary>
        public virtual IParagraphUnit CreateParagraph(string text, ContextData contextData, IllustrationPropertyType propertyType)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            var paragraphUnit = _subParagraphUnitService.CreateTextSubParagraphUnit(text, contextData);
            paragraphUnit.SetDefaultContextMetadata(IllustrationConstants.IllustrationParagraphKey, bool.TrueString);
            paragraphUnit.SetDefaultContextMetadata(IllustrationConstants.IllustrationPropertyKey, propertyType.ToString());
            return paragraphUnit;
        }
    }
}
