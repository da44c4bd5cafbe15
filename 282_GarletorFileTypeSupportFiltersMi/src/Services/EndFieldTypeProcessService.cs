/*
 * Runs the closing steps for a complex field while parsing a Word document. It closes empty
 * formatting tag pairs, leaves content formatting, moves formatting into the hyperlink tag pair,
 * and exits containers back to the complex field's tag pair. It then records the field's last
 * value as end metadata on that container. All state lives in the injected processing contexts and
 * services.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class EndFieldTypeProcessService
    {
        readonly DocxParserProcessingContext _docxParserProcessingContext;
        readonly ComplexFieldParserProcessingContext _complexFieldParserProcessingContext;
        readonly FieldProcessorService _fieldProcessorService;
        readonly HyperlinkProcessorService _hyperlinkProcessorService;

        public EndFieldTypeProcessService(DocxParserProcessingContext docxParserProcessingContext, ComplexFieldParserProcessingContext complexFieldParserProcessingContext, FieldProcessorService fieldProcessorService, HyperlinkProcessorService hyperlinkProcessorService)
        {
            _docxParserProcessingContext = docxParserProcessingContext;
            _complexFieldParserProcessingContext = complexFieldParserProcessingContext;
            _fieldProcessorService = fieldProcessorService;
            _hyperlinkProcessorService = hyperlinkProcessorService;
        }

        /// <summary>
        /// The order matters: formatting is closed and moved before containers are exited, so the
        /// metadata step sees the container reached by the exit.
        /// </summary>
        public virtual void EndFieldTypeProcesses()
        {
            _fieldProcessorService.CloseAndRemoveAnyEmptyOpenedContentFormattingTagPairs();
            _docxParserProcessingContext.ExitContentFormatting(false);
            _hyperlinkProcessorService.MoveContentFormattingToHyperlinkTagPair(true);
            _fieldProcessorService.ExitContainersUntilComplexFieldTagPairIsFound();
            AddComplexFieldEndTypeMetadataToHyperlinkTagPair();
        }

        /// <summary>
        /// Writes nothing when the current container is not a tag pair or the last field value is
        /// null or empty.
        /// </summary>
        void AddComplexFieldEndTypeMetadataToHyperlinkTagPair()
        {
            var hyperlinkTagPair = _docxParserProcessingContext.CurrentContainer as ITagPair;
            if(hyperlinkTagPair == null)
            {
                return;
            }
            var complexFieldEndType = _complexFieldParserProcessingContext.LastFieldValueContent;
            if(string.IsNullOrEmpty(complexFieldEndType))
            {
                return;
            }
            hyperlinkTagPair.TagProperties.SetMetaData("ComplexFieldEndSection", complexFieldEndType);
        }
    }
}
