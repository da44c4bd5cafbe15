/*
 * Builds a paragraph unit from the "string" attribute of a text-path entity and adds it to the
 * illustration context. Each unit stands on its own instead of joining the current paragraph. The
 * text is converted forward and wrapped in a text sub-paragraph unit that uses the standard
 * paragraph context data. Metadata then ties the unit to the entity's position and to the
 * attribute name holding the text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class TextPathConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly SubParagraphUnitService _subParagraphUnitService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public TextPathConsumer(IllustrationParserContext illustrationParserContext,
                                SubParagraphUnitService subParagraphUnitService,
                                DocxTextConversionService docxTextConversionService)
        {
            _illustrationParserContext = illustrationParserContext;
            _subParagraphUnitService = subParagraphUnitService;
            _docxTextConversionService = docxTextConversionService;
        }

        public virtual void Consume(Entity entity)
        {
            string text = entity.GetAttributeValue("string");
            // A missing, empty or whitespace-only attribute produces no unit, so blank text paths
            // add nothing to the context.
            if (text.IsNullOrWhiteSpace())
            {
                return;
            }
            IParagraphUnit textPathParagraphUnit = CreateParagraphUnit(text, entity);
            _illustrationParserContext.Add(textPathParagraphUnit);
        }

        /// <summary>
        /// Converts the text, creates the unit with paragraph context data, then stamps the
        /// metadata. The metadata is set last because it is applied to the unit that was just
        /// created.
        /// </summary>
        private IParagraphUnit CreateParagraphUnit(string text, Entity entity)
        {
            string convertedText = _docxTextConversionService.ConvertForward(text);
            StandardContextTypes.ContextData contextData = StandardContextTypes.StandardContextData["garletor:paragraph"];
            IParagraphUnit paragraphUnit = _subParagraphUnitService.CreateTextSubParagraphUnit(convertedText, contextData);
            SetMetadata(paragraphUnit, entity);
            return paragraphUnit;
        }

        private void SetMetadata(IParagraphUnit paragraphUnit, Entity entity)
        {
            // StartsAt and EndsAt get the same value because the whole text sits in one attribute
            // of one entity. An entity at position 42 gets "42" for both.
            paragraphUnit.SetDefaultContextMetadata("StartsAt", entity.Position.ToString());
            paragraphUnit.SetDefaultContextMetadata("EndsAt", entity.Position.ToString());
            // Records "string" as the attribute whose value this unit's text stands for.
            paragraphUnit.SetDefaultContextMetadata(IllustrationConstants.AttributeNameToReplaceMetaKey, "string");
        }
    }
}
