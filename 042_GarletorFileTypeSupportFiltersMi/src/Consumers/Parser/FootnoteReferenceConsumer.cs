/*
 * Forwards a footnote reference element to the reference service shared with endnotes, passing the
 * footnote parser context so the service works on footnote state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class FootnoteReferenceConsumer
    {
        private readonly FootnoteParserContext _footnoteContext;
        private readonly FootnoteAndEndnoteReferenceService _footnoteAndEndnoteReferenceService;

        public FootnoteReferenceConsumer(
            FootnoteParserContext footnoteContext,
            FootnoteAndEndnoteReferenceService footnoteAndEndnoteReferenceService)
        {
            _footnoteContext = footnoteContext;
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

            _footnoteAndEndnoteReferenceService.ProcessFootnoteOrEndnoteEntity(_footnoteContext, entity);
        }
    }
}
