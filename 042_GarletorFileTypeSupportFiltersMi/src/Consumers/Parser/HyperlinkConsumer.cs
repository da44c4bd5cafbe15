/*
 * Opens and closes the hyperlink's tag pair in step with the w:hyperlink element. The start tag
 * reads the address and tooltip, stores them as metadata in the hyperlink parser context, and
 * starts the hyperlink. The end tag ends it. A self-closing element is started and ended at once.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// A w:hyperlink: its start opens the hyperlink's tag pair, its end closes it.
    /// </summary>
    internal class HyperlinkConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly HyperlinkProcessorService _hyperlinkProcessorService;
        private readonly HyperlinkInterpreterService _hyperlinkInterpreterService;
        private readonly HyperlinkParserContext _hyperlinkParserContext;

        public HyperlinkConsumer(DocxParserContext docxParserContext, HyperlinkProcessorService hyperlinkProcessorService,
            HyperlinkInterpreterService hyperlinkInterpreterService, HyperlinkParserContext hyperlinkParserContext)
        {
            _docxParserContext = docxParserContext;
            _hyperlinkProcessorService = hyperlinkProcessorService;
            _hyperlinkInterpreterService = hyperlinkInterpreterService;
            _hyperlinkParserContext = hyperlinkParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            // End tags go straight to EndHyperlink; their attributes are not read.
            if (entity.IsEndTag())
            {
                _hyperlinkProcessorService.EndHyperlink();
                return;
            }

            var address = _hyperlinkInterpreterService.GetAddress(entity);
            var tooltip = _hyperlinkInterpreterService.GetTooltip(entity);
            // Stored before StartHyperlink, so the address and tooltip are already in the context
            // when the hyperlink starts.
            _hyperlinkParserContext.StoreMetadata(new Dictionary<string, string> { { "Address", address }, { "Tooltip", tooltip } });
            _hyperlinkProcessorService.StartHyperlink(entity, address, tooltip);
            // A self-closing element has no end tag of its own. Without this call, the hyperlink
            // would stay open over the content that follows.
            if (entity.IsEmptyTag())
            {
                _hyperlinkProcessorService.EndHyperlink();
            }
        }
    }
}
