/*
 * Offers the address and tooltip of a HYPERLINK complex field for translation. It reads the
 * current field's instruction text from ComplexFieldParserContext and splits it into a target and
 * a tooltip. It then puts the target on the field's placeholder as metadata and attaches one
 * sub-paragraph for each part to that placeholder. It takes the placeholder to be the last tag in
 * the current container of DocxParserContext, so it must run after that placeholder has been
 * added.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    /// <summary>
    /// A HYPERLINK field has its address and tooltip in its instruction text: they are offered for
    /// translation as sub-paragraphs tied to the field's placeholder, as they are for a
    /// w:hyperlink (see HyperlinkInstructionTextProcessor for the way back).
    /// </summary>
    internal class HyperlinkComplexFieldService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly HyperlinkInstructionTextProcessor _hyperlinkInstructionTextProcessor;
        private readonly HyperlinkProcessorService _hyperlinkProcessorService;
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly HyperlinkParagraphInfrastructureService _hyperlinkParagraphInfrastructureService;

        public HyperlinkComplexFieldService(DocxParserContext docxParserContext, ComplexFieldParserContext complexFieldParserContext,
            HyperlinkInstructionTextProcessor hyperlinkInstructionTextProcessor, HyperlinkProcessorService hyperlinkProcessorService,
            DocxTextConversionService docxTextConversionService, HyperlinkParagraphInfrastructureService hyperlinkParagraphInfrastructureService)
        {
            _docxParserContext = docxParserContext;
            _complexFieldParserContext = complexFieldParserContext;
            _hyperlinkInstructionTextProcessor = hyperlinkInstructionTextProcessor;
            _hyperlinkProcessorService = hyperlinkProcessorService;
            _docxTextConversionService = docxTextConversionService;
            _hyperlinkParagraphInfrastructureService = hyperlinkParagraphInfrastructureService;
        }

        /// <summary>
        /// Hidden fields offer nothing. The placeholder of the field is the last tag in the current
        /// container.
        /// </summary>
        public virtual void CreateHyperlinkSubParagraphUnits(bool fieldContentIsHidden)
        {
            // With no current container, placeholder is null and nothing is created.
            var placeholder = _docxParserContext.CurrentContainer?.OfType<IAbstractTag>().LastOrDefault();
            if (fieldContentIsHidden || placeholder == null)
            {
                return;
            }

            // The instruction text is converted forward before extraction, so the processor works
            // on the converted text rather than raw markup.
            var instructionText = _docxTextConversionService.ConvertForward(_complexFieldParserContext.CurrentInstructionTextFeatures.InstructionText.ToString());
            var hyperlink = _hyperlinkInstructionTextProcessor.ExtractHyperlinkFieldEntity(instructionText);
            // The HyperlinkAddress metadata is set only for a non-empty target; the two paragraphs
            // below are attached in either case.
            if (!string.IsNullOrEmpty(hyperlink.Target))
            {
                placeholder.TagProperties.SetMetaData("HyperlinkAddress", hyperlink.Target);
            }

            // The address paragraph is attached first, labelled "Address", and tied to the same
            // placeholder as the tooltip.
            _hyperlinkParagraphInfrastructureService.AttachToCurrentParagraph(
                _hyperlinkParagraphInfrastructureService.CreateAddressParagraph(hyperlink.Target), placeholder, "Address");
            // The tooltip paragraph is given the target as well as the tooltip text and is
            // labelled "Tooltip".
            _hyperlinkParagraphInfrastructureService.AttachToCurrentParagraph(
                _hyperlinkParagraphInfrastructureService.CreateHyperlinkPartParagraph(hyperlink.Tooltip, "Tooltip", hyperlink.Target), placeholder, "Tooltip");
        }
    }
}
