/*
 * This route claims hlinkClick start tags that sit under an rPr element and passes them to
 * HyperlinkExtractor as text-body hyperlinks. CanHandle rejects end tags first and then asks
 * EntityScopeContext about the ancestors. Handle always passes true, so the locator's current
 * state, such as a diagram, files the link with the text rather than over the illustration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    /*
     * This route handles the following inner content inside a
     * Diagram root node's text body:
     *
     * <a:hlinkClick r:id="rId2" tooltip="http://www.microsoft.com"/>
     *
     */
    internal class HyperlinkInsideDiagramTextRoute : IRoute<Entity>
    {
        private readonly HyperlinkExtractor _hyperlinkExtractor;
        private readonly EntityScopeContext _entityScopeContext;

        public HyperlinkInsideDiagramTextRoute(HyperlinkExtractor hyperlinkExtractor,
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

            // An hlinkClick outside run properties is left for other routes.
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
