/*
 * Turns one signature line property value into its own sub-paragraph unit. The raw attribute text
 * is converted forward, then split into tag elements by symbol conversion. Those elements are
 * wrapped with context data built from the property type and the signature line's shape id. The
 * new unit then gets default context metadata that names the property type and the signature line
 * id. A null or empty value yields no unit.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    internal class SignatureLineParagraphFactory
    {
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly SubParagraphUnitService _subParagraphUnitService;

        public SignatureLineParagraphFactory(DocxTextConversionService docxTextConversionService, SymbolConversionService symbolConversionService, SubParagraphUnitService subParagraphUnitService)
        {
            _docxTextConversionService = docxTextConversionService;
            _symbolConversionService = symbolConversionService;
            _subParagraphUnitService = subParagraphUnitService;
        }

        /// <summary>
        /// A null result means there is nothing to add, so callers must check for it before using
        /// the returned unit.
        /// </summary>
        public virtual IParagraphUnit CreateSignatureLinePropertySubparagraph(string attributeValue, SignatureLineProperty signatureLineProperty,
            SignatureLinePropertyType signatureLinePropertyType)
        {
            if (string.IsNullOrEmpty(attributeValue))
            {
                return null;
            }

            // The order matters: text conversion runs first, and its output is what symbol
            // conversion splits into the tag elements that build the unit.
            var convertForward = _docxTextConversionService.ConvertForward(attributeValue);
            var tagElements = _symbolConversionService.PopulateTagElements(convertForward);
            var contextData = signatureLinePropertyType.ContextData(signatureLineProperty.ShapeId);
            var subParagraphUnit = _subParagraphUnitService.CreateCustomSubParagraphUnit(tagElements, contextData);
            SetContextMetadata(signatureLineProperty, signatureLinePropertyType, subParagraphUnit);

            return subParagraphUnit;
        }

        private static void SetContextMetadata(SignatureLineProperty signatureLineProperty,
            SignatureLinePropertyType signatureLinePropertyType, IParagraphUnit subParagraphUnit)
        {
            // The property type is stored as its ToString text. The signature line is identified
            // by its Id here, while the context data above used ShapeId.
            subParagraphUnit.SetDefaultContextMetadata("SignatureLinePropertyType", signatureLinePropertyType.ToString());
            subParagraphUnit.SetDefaultContextMetadata("SignatureLineId", signatureLineProperty.Id);
        }
    }
}
