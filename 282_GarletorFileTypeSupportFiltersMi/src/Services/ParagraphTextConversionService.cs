/*
 * Turns the active side of a paragraph unit into output text. The paragraph chosen by the content
 * restriction goes through symbol conversion, then through one of two backward entity conversions:
 * one for attribute values and one for other text.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ParagraphTextConversionService
    {
        private readonly SymbolConversionService _symbolConversionService;
        private readonly EntityConversionService _entityConversionService;
        private readonly ActiveContentParagraphService _activeContentParagraphService;

        public ParagraphTextConversionService(SymbolConversionService symbolConversionService,
            EntityConversionService entityConversionService,
            ActiveContentParagraphService activeContentParagraphService)
        {
            _symbolConversionService = symbolConversionService;
            _entityConversionService = entityConversionService;
            _activeContentParagraphService = activeContentParagraphService;
        }

        /// <summary>
        /// Used for text placed in XML attribute values, such as list item display text and value
        /// in ListContentControlWriterService.
        /// </summary>
        public virtual string BackwardEntityConversionInAttributes(IParagraphUnit paragraphUnit)
        {
            var textFromSymbolConversion = GetTextFromSymbolConversion(paragraphUnit);
            var textFromEntityConversion = _entityConversionService.BackwardEntityConversionInAttributes(textFromSymbolConversion);

            return textFromEntityConversion;
        }

        public virtual string BackwardEntityConversion(IParagraphUnit paragraphUnit)
        {
            var textFromSymbolConversion = GetTextFromSymbolConversion(paragraphUnit);
            var textFromEntityConversion = _entityConversionService.BackwardEntityConversion(textFromSymbolConversion);

            return textFromEntityConversion;
        }

        /// <summary>
        /// Both public methods share this step, so they differ only in the entity conversion
        /// applied afterwards.
        /// </summary>
        private string GetTextFromSymbolConversion(IParagraphUnit paragraphUnit)
        {
            var paragraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            return _symbolConversionService.GetSubParagraphTargetText(paragraph);
        }
    }
}
