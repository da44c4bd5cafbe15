/*
 * Turns a table's caption or description element into a separate translatable paragraph unit. Each
 * public method adds the context entry for its kind, emits the unit, then removes the entry so
 * that later paragraphs do not inherit it. The shared helper reads the element's w:val attribute,
 * converts it, adds it as text to the current container, tags the paragraph with metadata that
 * marks it as table alternative text, names its kind and records its position, and then outputs
 * it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class TableAlternativeTextParserService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly ContextInformationService _contextInformationService;

        public TableAlternativeTextParserService(DocxParserContext docxParserContext,
                                                 GarletorFrameworkService garletorFrameworkService,
                                                 DocxTextConversionService docxTextConversionService,
                                                 ParagraphUnitOutputService paragraphUnitOutputService,
                                                 ContextInformationService contextInformationService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _docxTextConversionService = docxTextConversionService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _contextInformationService = contextInformationService;
        }

        public virtual void ExtractTableCaption(Entity entity)
        {
            // The context entry must be in place before CreateAndOutputParagraphUnit runs, because
            // the unit is emitted inside that call.
            _contextInformationService.AddContextInformationForTableCaption();
            CreateAndOutputParagraphUnit(entity, "w:tblCaption");
            _contextInformationService.RemoveCurrentContextInformation();
        }

        public virtual void ExtractTableDescription(Entity entity)
        {
            _contextInformationService.AddContextInformationForTableDescription();
            CreateAndOutputParagraphUnit(entity, "w:tblDescription");
            _contextInformationService.RemoveCurrentContextInformation();
        }

        private void CreateAndOutputParagraphUnit(Entity entity, string alternativeTextKey)
        {
            // The caption or description text is held in the element's w:val attribute, not in
            // child text runs.
            var tableCaption = ExtractValue(entity);
            var convertedCaption = _docxTextConversionService.ConvertForward(tableCaption);
            var textItem = _garletorFrameworkService.CreateText(convertedCaption);
            // The text item goes into the current container before the metadata and Output steps,
            // so the emitted paragraph contains it.
            _docxParserContext.AddElementInCurrentContainer(textItem);
            // The metadata is set on the current paragraph before Output, which emits the
            // paragraph built so far.
            _docxParserContext.AddMetaDataToParagraph("TableAlternativeTextMetaKey", bool.TrueString);
            // The first key marks caption and description alike, and this key tells the two kinds
            // apart.
            _docxParserContext.AddMetaDataToParagraph(alternativeTextKey, bool.TrueString);
            // The unit stands for the single caption or description element, so the writer puts
            // the translation in its place.
            _docxParserContext.AddMetaDataToParagraph("StartsAt", entity.Position.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // StartsAt and EndsAt hold the same value, so an element at position 42 yields "42"
            // for both; the invariant culture keeps the digits independent of the machine's
            // locale.
            _docxParserContext.AddMetaDataToParagraph("EndsAt", entity.Position.ToString(System.Globalization.CultureInfo.InvariantCulture));
            _docxParserContext.RemoveEntitiesBeforeFoundItem(entity);
            // Output comes last, once the text and all metadata are on the paragraph.
            _paragraphUnitOutputService.Output();
        }

        private static string ExtractValue(Entity entity)
        {
            return entity.GetAttributeValueOrEmpty("w:val");
        }
    }
}
