/*
 * Picks out opening hlinkClick elements that sit inside a cNvPr element and passes each one to
 * HyperlinkUpdater, which processes the link and rewrites it for an illustration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks
{
    internal class HyperlinkRoute : IRoute<Entity>
    {
        private readonly HyperlinkUpdater _hyperlinkUpdater;
        private readonly EntityScopeContext _entityScopeContext;

        public HyperlinkRoute(HyperlinkUpdater hyperlinkUpdater, EntityScopeContext entityScopeContext)
        {
            _hyperlinkUpdater = hyperlinkUpdater;
            _entityScopeContext = entityScopeContext;
        }


        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so only the opening tag of a link reaches Handle.
            if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
                return false;

            // If the scope context reports no cNvPr parent, the element is ignored.
            if (!_entityScopeContext.HasParents(entity, "cNvPr"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            _hyperlinkUpdater.ProcessAndUpdateHyperlinkForIllustration(entity, false);
        }
    }
}
