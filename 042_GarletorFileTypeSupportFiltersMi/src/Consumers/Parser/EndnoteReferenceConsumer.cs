/*
 * Forwards an endnote reference element to the reference service shared with footnotes, passing
 * the endnote parser context so the service works on endnote state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class EndnoteReferenceConsumer
    {
        private readonly EndnoteParserContext _endnoteContext;
        private readonly FootnoteAndEndnoteReferenceService _footnoteAndEndnoteReferenceService;

        public EndnoteReferenceConsumer(
            EndnoteParserContext endnoteContext,
            FootnoteAndEndnoteReferenceService footnoteAndEndnoteReferenceService)
        {
            _endnoteContext = endnoteContext;
            _footnoteAndEndnoteReferenceService = footnoteAndEndnoteReferenceService;
        }

        public virtual void Consume(Entity entity)
        {
            // An element whose w:id attribute is empty is skipped, so the service only receives
            // entities that carry an id.
            if (entity.GetAttributeByName("w:id").IsEmpty())
            {
                return;
            }

            _footnoteAndEndnoteReferenceService.ProcessFootnoteOrEndnoteEntity(_endnoteContext, entity);
        }
    }
}
