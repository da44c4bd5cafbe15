/*
 * Emits a paragraph unit when a w:p entity reaches this route. It runs the pre-output consumer,
 * asks the output service to emit, then runs the post-output consumer, in that fixed order, and
 * each step receives the same entity. Paragraphs are skipped while the last parsed field token is
 * TOC.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ParagraphRoute
    {
        private readonly ComplexFieldParserProcessingContext _complexFieldParserContext;
        private readonly ParagraphUnitOutputService _output;
        private readonly PreOutputParagraphConsumer _preOutputParagraphConsumer;
        private readonly PostOutputParagraphConsumer _postOutputParagraphConsumer;

        public ParagraphRoute(ComplexFieldParserProcessingContext complexFieldParserContext,
                              ParagraphUnitOutputService output,
                              PreOutputParagraphConsumer preOutputParagraphConsumer,
                              PostOutputParagraphConsumer postOutputParagraphConsumer)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _output = output;
            _preOutputParagraphConsumer = preOutputParagraphConsumer;
            _postOutputParagraphConsumer = postOutputParagraphConsumer;
        }

        public void Handle(Entity entity)
        {
            // The TOC match is exact and case-sensitive, so a token of "toc" would not skip the
            // paragraph.
            if (entity.Name != "w:p" || _complexFieldParserContext.LastParsedFieldTokenValue == "TOC")
            {
                return;
            }
            
            // Unlike the dispatch routes, this route does not mark the entity handled.
            _preOutputParagraphConsumer.Consume(entity);
            _output.Output();
            _postOutputParagraphConsumer.Consume(entity);
        }
    }
}
