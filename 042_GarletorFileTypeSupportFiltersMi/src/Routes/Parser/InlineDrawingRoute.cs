/*
 * Gives each inline drawing an order number. It bumps a counter held in
 * IllustrationParagraphsOrderingContext and writes the new value into the current illustration's
 * position. The counter lives in the shared ordering context, so numbering continues across every
 * entity handled with that same context instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class InlineDrawingRoute : IRoute<Entity>
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly IllustrationParagraphsOrderingContext _illustrationOrderingContext;

        public InlineDrawingRoute(IllustrationParserContext illustrationParserContext,
                                  IllustrationParagraphsOrderingContext illustrationOrderingContext)
        {
            _illustrationParserContext = illustrationParserContext;
            _illustrationOrderingContext = illustrationOrderingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Only start tags match, so each inline element advances the counter once rather than
            // once per tag.
            return entity.Name == EntityName.Inline.Raw && entity.IsStartTag();
        }

        public void Handle(Entity entity)
        {
            // The counter is incremented before it is copied, so a counter of 2 becomes 3 and 3 is
            // stored as InlineOrder. CurrentIllustration must already be set, or the assignment
            // throws.
            _illustrationOrderingContext.InlineIllustrationIndex++;
            _illustrationParserContext.CurrentIllustration.Position.InlineOrder = _illustrationOrderingContext.InlineIllustrationIndex;
        }
    }
}
