/*
 * Fills the current page from its PageType and PageTag leaf entities, copying each value onto the
 * Page held in the shared page context.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages
{
    internal class PageDetailsProcessorRoute : FilterRoute<MifEntity>
    {
        private readonly PageCreationContext _pageContext;
        private readonly List<string> _expectedEntities = new List<string> { "PageType", "PageTag" };

        public PageDetailsProcessorRoute(PageCreationContext pageContext)
        {
            _pageContext = pageContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Collection tags and leaves with any other name are refused, so the switch below only
            // ever sees the two listed names.
            return (message.Type == EntityType.LeafTag) && _expectedEntities.Contains(message.Name);
        }

        protected override void Handle(MifEntity message)
        {
            // If a tag is repeated within the same page, its later value overwrites the earlier
            // one.
            switch (message.Name)
            {
                case "PageTag":
                    _pageContext.PageInProgress.PageTag = message.Value;
                    break;
                case "PageType":
                    _pageContext.PageInProgress.PageType = message.Value;
                    break;
            }
        }
    }
}
