/*
 * Claims non-end hlinkClick tags nested inside run properties (rPr) of a shape's text and hands
 * each one to HyperlinkExtractor flagged as inside a text body. The scope check relies on
 * EntityScopeContext tracking the open ancestors, and the destination is whatever location the
 * IllustrationHyperlinkLocator holds at that moment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    /*
     * This route handles the following inner content inside a
     * shape's text body (from the shape's text frame):
     *
     * <a:hlinkClick r:id="rId2" tooltip="http://www.microsoft.com"/>
     *
     */
    internal class HyperlinkInsideTextBodyRoute : IRoute<Entity>
    {
        private readonly HyperlinkExtractor _hyperlinkExtractor;
        private readonly EntityScopeContext _entityScopeContext;

        public HyperlinkInsideTextBodyRoute(HyperlinkExtractor hyperlinkExtractor,
            EntityScopeContext entityScopeContext)
        {
            _hyperlinkExtractor = hyperlinkExtractor;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
            {
                return false;
            }

            // Without an rPr ancestor the tag is declined here, so another route can treat it as a
            // link over the illustration.
            if (!_entityScopeContext.HasParents(entity, "rPr"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _hyperlinkExtractor.ExtractAndProcessHyperlinkFromEntity(entity, true);
        }
    }
}
