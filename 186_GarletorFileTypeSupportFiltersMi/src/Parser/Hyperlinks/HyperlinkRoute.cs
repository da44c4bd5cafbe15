/*
 * This route accepts every hlinkClick start tag and passes it to HyperlinkExtractor with
 * isInsideTextBody set to false, so the hyperlink becomes the link over the whole illustration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    /*
     * This route handles the following inner content inside
     * picture / image:
     *
     * <a:hlinkClick r:id="rId2"/>
     *
     */
    internal class HyperlinkRoute : IRoute<Entity>
    {
        private readonly HyperlinkExtractor _hyperlinkExtractor;

        public HyperlinkRoute(HyperlinkExtractor hyperlinkExtractor)
        {
            _hyperlinkExtractor = hyperlinkExtractor;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no parent check, so tags under rPr also pass here; which route receives
            // them depends on the order in which routes are tried.
            if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _hyperlinkExtractor.ExtractAndProcessHyperlinkFromEntity(entity, false);
        }
    }
}
